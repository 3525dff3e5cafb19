/// <summary>
/// Exposes OnlineRewardShare's countdown setter and its endTime field to Lua as a static library.
/// Register must run on a LuaState first to bind them. Each callback reads numbers from the Lua
/// stack, casts them to int and forwards them to OnlineRewardShare. The setter paths turn C#
/// exceptions into Lua errors.
/// </summary>
public class OnlineRewardShareWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("OnlineRewardShare");
		L.RegFunction("SetOnlineCountdown", SetOnlineCountdown);
		L.RegVar("endTime", get_endTime, set_endTime);
		L.EndStaticLibs();
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetOnlineCountdown(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, otherwise an error is raised before any cast.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// The double is truncated toward zero, so 2.9 becomes 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			OnlineRewardShare.SetOnlineCountdown(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_endTime(System.IntPtr L)
	{
		LuaInterface.LuaDLL.lua_pushinteger(L, OnlineRewardShare.endTime);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_endTime(System.IntPtr L)
	{
		try
		{
			// The assigned value is read from stack index 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			OnlineRewardShare.endTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
