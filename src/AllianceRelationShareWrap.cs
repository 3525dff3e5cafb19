/*
 * Makes the static AllianceRelationShare calls available to Lua scripts through a table of the
 * same name, filled by Register on a given LuaState. The four setters each take one numeric
 * argument, cast it to long and forward it, while Clear takes none. None of the callbacks push a
 * result, so each returns 0. Any C# exception they throw is handed to tolua and reaches the script
 * as a Lua error.
 */
using System;
using LuaInterface;

public class AllianceRelationShareWrap
{
    public AllianceRelationShareWrap()
    {
    }

    public static void Register(LuaInterface.LuaState L)
    {
        // Only functions registered before EndStaticLibs land in the AllianceRelationShare table,
        // so the bracketing order matters.
        L.BeginStaticLibs("AllianceRelationShare");
        L.RegFunction("SetAlly", SetAlly);
        L.RegFunction("SetEnemy", SetEnemy);
        L.RegFunction("SetSubject", SetSubject);
        L.RegFunction("SetMonarch", SetMonarch);
        L.RegFunction("Clear", Clear);
        L.EndStaticLibs();
    }

    /// <summary>
    /// The attribute lets AOT builds call this method from native Lua. The returned 0 tells Lua
    /// that nothing was pushed onto its stack.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetAlly(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            // luaL_checknumber rejects non-number arguments with a Lua error. Otherwise the double
            // is truncated toward zero, so -4.5 becomes -4.
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceRelationShare.SetAlly(arg0);
            return 0;
        }
        catch (Exception e)
        {
            // Converting the exception here keeps it from unwinding through the native Lua
            // callback. The script sees a Lua error instead.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetEnemy(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceRelationShare.SetEnemy(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetSubject(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceRelationShare.SetSubject(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetMonarch(System.IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            AllianceRelationShare.SetMonarch(arg0);
            return 0;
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
            // Passing 0 makes CheckArgsCount reject a call such as Clear(x) from Lua rather than
            // silently ignoring x.
            LuaInterface.ToLua.CheckArgsCount(L, 0);
            AllianceRelationShare.Clear();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
