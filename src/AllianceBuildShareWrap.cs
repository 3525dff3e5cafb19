/*
 * Exposes AllianceBuildShare's static methods to Lua as a library table named AllianceBuildShare,
 * covering build type, build state, speed, hit points and territory ranges. Each wrapper checks
 * the exact argument count, converts Lua numbers to C# ints or floats, calls the matching method
 * and pushes at most one result. Failures in argument checks or in the called method are turned
 * into Lua errors by the shared catch block.
 */
using System;
using LuaInterface;
using slg.protocol;

public class AllianceBuildShareWrap
{
	public static void Register(LuaState L)
	{
		// Every function must be registered between BeginStaticLibs and EndStaticLibs to end up in
		// the AllianceBuildShare table.
		L.BeginStaticLibs("AllianceBuildShare");
		L.RegFunction("SetConstructBuildType", new LuaCSFunction(AllianceBuildShareWrap.SetConstructBuildType));
		L.RegFunction("GetBuildState", new LuaCSFunction(AllianceBuildShareWrap.GetBuildState));
		L.RegFunction("GetSpeed", new LuaCSFunction(AllianceBuildShareWrap.GetSpeed));
		L.RegFunction("GetCurrentHp", new LuaCSFunction(AllianceBuildShareWrap.GetCurrentHp));
		L.RegFunction("RemoveAllTerritoryRange", new LuaCSFunction(AllianceBuildShareWrap.RemoveAllTerritoryRange));
		L.RegFunction("UpdataTerritoryRange", new LuaCSFunction(AllianceBuildShareWrap.UpdataTerritoryRange));
		L.RegFunction("IsMyCastleInTerritory", new LuaCSFunction(AllianceBuildShareWrap.IsMyCastleInTerritory));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetConstructBuildType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int arg_id = (int)LuaDLL.luaL_checknumber(L, 1);
			AllianceBuildShare.SetConstructBuildType(arg_id);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuildState(IntPtr L)
	{
		int result;
		try
		{
			// Five numbers are required, in this order: two slots, two build ids and an end time,
			// each truncated to an int.
			ToLua.CheckArgsCount(L, 5);
			int arg_slot1 = (int)LuaDLL.luaL_checknumber(L, 1);
			int arg_slot2 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg_build_id1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg_build_id2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int arg_end_time = (int)LuaDLL.luaL_checknumber(L, 5);
			int buildState = AllianceBuildShare.GetBuildState(arg_slot1, arg_slot2, arg_build_id1, arg_build_id2, arg_end_time);
			LuaDLL.lua_pushinteger(L, buildState);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSpeed(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			int arg_build_id = (int)LuaDLL.luaL_checknumber(L, 1);
			int arg_level = (int)LuaDLL.luaL_checknumber(L, 2);
			// CheckObject raises an error unless argument 3 is a MapAllianceBuildDTO object, which
			// the catch reports to Lua.
			MapAllianceBuildDTO arg_MapAllianceBuildDTO = (MapAllianceBuildDTO)ToLua.CheckObject(L, 3, typeof(MapAllianceBuildDTO));
			int arg_scale = (int)LuaDLL.luaL_checknumber(L, 4);
			float speed = AllianceBuildShare.GetSpeed(arg_build_id, arg_level, arg_MapAllianceBuildDTO, arg_scale);
			// The float speed is pushed as a Lua number, so one result is returned.
			LuaDLL.lua_pushnumber(L, speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentHp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			// The timer is narrowed from double to float, so very fine fractions can be rounded
			// away.
			float arg_timer = (float)LuaDLL.luaL_checknumber(L, 1);
			int arg_build_id = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg_level = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg_ext_hp = (int)LuaDLL.luaL_checknumber(L, 4);
			int currentHp = AllianceBuildShare.GetCurrentHp(arg_timer, arg_build_id, arg_level, arg_ext_hp);
			LuaDLL.lua_pushinteger(L, currentHp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAllTerritoryRange(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			AllianceBuildShare.RemoveAllTerritoryRange();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdataTerritoryRange(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			int arg_build_id = (int)LuaDLL.luaL_checknumber(L, 1);
			int arg_level = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg_pos_x = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg_pos_y = (int)LuaDLL.luaL_checknumber(L, 4);
			// The fifth argument must be a boolean; a number such as 1 fails the check.
			bool arg_is_attack = LuaDLL.luaL_checkboolean(L, 5);
			// Nothing is pushed afterward, so Lua receives no return value from this call.
			AllianceBuildShare.UpdataTerritoryRange(arg_build_id, arg_level, arg_pos_x, arg_pos_y, arg_is_attack);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsMyCastleInTerritory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// No arguments are taken, so the result depends only on state held by
			// AllianceBuildShare.
			bool value = AllianceBuildShare.IsMyCastleInTerritory();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
