/*
 * Exposes the static members of AgeChangeShare to Lua as a library table named AgeChangeShare,
 * covering age downloads, memory and resource sizes, progress text and four shared fields. Each
 * call from Lua arrives as a LuaCSFunction that reads its arguments from the Lua stack, calls the
 * matching AgeChangeShare member and pushes any result back. The return value tells Lua how many
 * results were pushed: 0 for actions and setters, 1 for queries and getters. Register must run
 * before Lua code can reach any of these functions.
 */
using System;
using LuaInterface;

public class AgeChangeShareWrap
{
	/// <summary>
	/// BeginStaticLibs opens the AgeChangeShare table and EndStaticLibs closes it, so every
	/// RegFunction and RegVar in between lands in that table; registering outside the pair would
	/// put entries elsewhere.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("AgeChangeShare");
		L.RegFunction("DownloadAge", new LuaCSFunction(AgeChangeShareWrap.DownloadAge));
		L.RegFunction("GetSysMemorySize", new LuaCSFunction(AgeChangeShareWrap.GetSysMemorySize));
		L.RegFunction("IsDownloading", new LuaCSFunction(AgeChangeShareWrap.IsDownloading));
		L.RegFunction("IsDownload", new LuaCSFunction(AgeChangeShareWrap.IsDownload));
		L.RegFunction("GetResSize", new LuaCSFunction(AgeChangeShareWrap.GetResSize));
		L.RegFunction("GetDownloadProgress", new LuaCSFunction(AgeChangeShareWrap.GetDownloadProgress));
		L.RegFunction("GetDownloadPercent", new LuaCSFunction(AgeChangeShareWrap.GetDownloadPercent));
		L.RegFunction("GetAgeName", new LuaCSFunction(AgeChangeShareWrap.GetAgeName));
		// RegVar pairs a getter and a setter, so reading or assigning these names from Lua runs
		// the callbacks below instead of touching a plain table field.
		L.RegVar("currentAge", new LuaCSFunction(AgeChangeShareWrap.get_currentAge), new LuaCSFunction(AgeChangeShareWrap.set_currentAge));
		L.RegVar("currentChapter", new LuaCSFunction(AgeChangeShareWrap.get_currentChapter), new LuaCSFunction(AgeChangeShareWrap.set_currentChapter));
		L.RegVar("isComplete", new LuaCSFunction(AgeChangeShareWrap.get_isComplete), new LuaCSFunction(AgeChangeShareWrap.set_isComplete));
		L.RegVar("downloadAge", new LuaCSFunction(AgeChangeShareWrap.get_downloadAge), new LuaCSFunction(AgeChangeShareWrap.set_downloadAge));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownloadAge(IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount raises an error unless exactly one argument was passed; the catch
			// then turns that into a Lua error.
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 3.7 reaches DownloadAge as 3.
			int from = (int)LuaDLL.luaL_checknumber(L, 1);
			AgeChangeShare.DownloadAge(from);
			result = 0;
		}
		catch (Exception e)
		{
			// Any C# exception, including a failed argument check, is handed to toluaL_exception
			// so it surfaces as a Lua error instead of escaping across the native boundary.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSysMemorySize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ulong o = AgeChangeShare.GetSysMemorySize();
			// The ulong is widened to a double for Lua, so sizes above 2^53 lose their lowest
			// digits.
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDownloading(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool o = AgeChangeShare.IsDownloading();
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDownload(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int from = (int)LuaDLL.luaL_checknumber(L, 1);
			bool o = AgeChangeShare.IsDownload(from);
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetResSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int from = (int)LuaDLL.luaL_checknumber(L, 1);
			int resSize = AgeChangeShare.GetResSize(from);
			// Pushed as an integer, unlike GetSysMemorySize, which pushes a floating number.
			LuaDLL.lua_pushinteger(L, resSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDownloadProgress(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument order matters: the first number is passed as resSize and the second as
			// totalSize, and the same order holds for GetDownloadPercent.
			int resSize = (int)LuaDLL.luaL_checknumber(L, 1);
			int totalSize = (int)LuaDLL.luaL_checknumber(L, 2);
			string downloadProgress = AgeChangeShare.GetDownloadProgress(resSize, totalSize);
			LuaDLL.lua_pushstring(L, downloadProgress);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDownloadPercent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			int resSize = (int)LuaDLL.luaL_checknumber(L, 1);
			int totalSize = (int)LuaDLL.luaL_checknumber(L, 2);
			string downloadPercent = AgeChangeShare.GetDownloadPercent(resSize, totalSize);
			LuaDLL.lua_pushstring(L, downloadPercent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAgeName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int from = (int)LuaDLL.luaL_checknumber(L, 1);
			string ageName = AgeChangeShare.GetAgeName(from);
			LuaDLL.lua_pushstring(L, ageName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currentAge(IntPtr L)
	{
		// Getters have no try block or argument check; they push the current static value and
		// report one result.
		LuaDLL.lua_pushinteger(L, AgeChangeShare.currentAge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_currentChapter(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, AgeChangeShare.currentChapter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isComplete(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, AgeChangeShare.isComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_downloadAge(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, AgeChangeShare.downloadAge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currentAge(IntPtr L)
	{
		int result;
		try
		{
			// Setters read the value from stack index 2, since a static variable setter receives
			// the library table at index 1 and the assigned value after it.
			int currentAge = (int)LuaDLL.luaL_checknumber(L, 2);
			AgeChangeShare.currentAge = currentAge;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_currentChapter(IntPtr L)
	{
		int result;
		try
		{
			int currentChapter = (int)LuaDLL.luaL_checknumber(L, 2);
			AgeChangeShare.currentChapter = currentChapter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isComplete(IntPtr L)
	{
		int result;
		try
		{
			// luaL_checkboolean is used here, so the Lua value must be a boolean rather than a
			// number.
			bool isComplete = LuaDLL.luaL_checkboolean(L, 2);
			AgeChangeShare.isComplete = isComplete;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_downloadAge(IntPtr L)
	{
		int result;
		try
		{
			int downloadAge = (int)LuaDLL.luaL_checknumber(L, 2);
			AgeChangeShare.downloadAge = downloadAge;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
