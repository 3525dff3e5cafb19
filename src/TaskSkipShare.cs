/*
 * Forwards task-skip guidance calls to the Lua TaskSkipManager; the isGuide flag is shared but not
 * read here.
 */
using LuaInterface;

public static class TaskSkipShare
{

    public static bool isGuide = false;

    [NoToLua]
    public static void CheckUpSkip() {
        LuaUtils.CallFunction("TaskSkipManager", "CheckUpSkip");
    }

    [NoToLua]
    public static void SetCloseHand(bool isClose)
    {
        LuaUtils.CallFunction("TaskSkipManager", "SetCloseHand", isClose);
    }

    //isRemoveTimer是否要删除定时器
    [NoToLua]
    public static void CloseFinger(bool isRemoveTimer)
    {
        LuaUtils.CallFunction("TaskSkipManager", "CloseFinger", isRemoveTimer);
    }
}
