/*
 * Makes the static AllianceHelpShare calls available to Lua scripts through a table of the same
 * name. Register must run on a LuaState before scripts can reach the table. After that, each
 * callback checks how many arguments it got, converts them, forwards the call, and returns how
 * many values it pushed back.
 */
using System;
using LuaInterface;

public class AllianceHelpShareWrap
{
    public AllianceHelpShareWrap()
    {
    }

    public static void Register(LuaInterface.LuaState L)
    {
        // Every RegFunction between BeginStaticLibs and EndStaticLibs goes into the
        // AllianceHelpShare table, so new entries belong before EndStaticLibs.
        L.BeginStaticLibs("AllianceHelpShare");
        L.RegFunction("SetHelpId", SetHelpId);
        L.RegFunction("RemoveHelpId", RemoveHelpId);
        L.RegFunction("HasHelpId", HasHelpId);
        L.RegFunction("Clear", Clear);
        L.EndStaticLibs();
    }

    /// <summary>
    /// The attribute lets AOT builds invoke this method from native Lua as a LuaCSFunction. The
    /// returned int is the number of results left on the Lua stack.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetHelpId(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // Lua passes numbers as doubles and the cast truncates toward zero, so 12.9 becomes
            // 12. A non-number argument raises a Lua error instead.
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceHelpShare.SetHelpId(arg0);
            return 0;
        }
        catch (Exception e)
        {
            // The C# exception goes to tolua, which reports it to the script as a Lua error rather
            // than letting it cross the native boundary.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int RemoveHelpId(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceHelpShare.RemoveHelpId(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int HasHelpId(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            bool o = AllianceHelpShare.HasHelpId(arg0);
            // One boolean is pushed, which matches the return value of 1.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Clear(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            AllianceHelpShare.Clear();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
