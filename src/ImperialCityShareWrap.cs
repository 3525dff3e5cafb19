/*
 * Exposes the static members of ImperialCityShare to Lua as a static library table with three
 * functions and three variables. Register must run on a LuaState before Lua code uses that table.
 * Each callback reads its arguments from the Lua stack, calls the matching static member, pushes
 * any result and returns how many values it pushed. Exceptions in the function wrappers and the
 * setter are turned into Lua errors by toluaL_exception.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ImperialCityShareWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("ImperialCityShare");

		L.RegFunction("GetBuildState", new LuaCSFunction(ImperialCityShareWrap.GetBuildState));
		L.RegFunction("GetSpeed", new LuaCSFunction(ImperialCityShareWrap.GetSpeed));
		L.RegFunction("GetCurrentHp", new LuaCSFunction(ImperialCityShareWrap.GetCurrentHp));

		// ownAllianceId gets both a getter and a setter, while mapPosX and mapPosY pass null as
		// their setter and are read-only from Lua.
		L.RegVar("ownAllianceId", new LuaCSFunction(ImperialCityShareWrap.get_ownAllianceId), new LuaCSFunction(ImperialCityShareWrap.set_ownAllianceId));
		L.RegVar("mapPosX", new LuaCSFunction(ImperialCityShareWrap.get_mapPosX), null);
		L.RegVar("mapPosY", new LuaCSFunction(ImperialCityShareWrap.get_mapPosY), null);

		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBuildState(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, and each is cast from double to long, which
			// drops any fraction (3.9 becomes 3).
			ToLua.CheckArgsCount(L, 2);
			long uid = (long)LuaDLL.luaL_checknumber(L, 1);
			long time = (long)LuaDLL.luaL_checknumber(L, 2);
			int o = ImperialCityShare.GetBuildState(uid, time);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpeed(IntPtr L)
	{
		try
		{
			// All five arguments are cast to int, so fractional Lua numbers are truncated before
			// GetSpeed sees them.
			ToLua.CheckArgsCount(L, 5);
			int _curMarch = (int)LuaDLL.luaL_checknumber(L, 1);
			int _exceedTime = (int)LuaDLL.luaL_checknumber(L, 2);
			int _minMaxSpeed = (int)LuaDLL.luaL_checknumber(L, 3);
			int _lasttime = (int)LuaDLL.luaL_checknumber(L, 4);
			int _maxSpeedRate = (int)LuaDLL.luaL_checknumber(L, 5);
			float o = ImperialCityShare.GetSpeed(_curMarch, _exceedTime, _minMaxSpeed, _lasttime, _maxSpeedRate);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentHp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			float val = (float)LuaDLL.luaL_checknumber(L, 1);
			int digitNum = (int)LuaDLL.luaL_checknumber(L, 2);
			int Digit = (int)LuaDLL.luaL_checknumber(L, 3);
			int suffix_level = (int)LuaDLL.luaL_checknumber(L, 4);
			int o = ImperialCityShare.GetCurrentHp(val, digitNum, Digit, suffix_level);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ownAllianceId(IntPtr L)
	{
		// Pushed as a Lua number (double), unlike the map coordinates, which use lua_pushinteger.
		LuaDLL.lua_pushnumber(L, ImperialCityShare.ownAllianceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapPosX(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, ImperialCityShare.mapPosX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapPosY(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, ImperialCityShare.mapPosY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ownAllianceId(IntPtr L) 
	{
		try 
		{
			// The new value is read from stack index 2, and index 1 is not read; returning 0 means
			// nothing is pushed back to Lua.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			ImperialCityShare.ownAllianceId = arg0;
			return 0;
		}
		catch(Exception e) 
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
