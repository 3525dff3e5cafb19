/*
 * Forwards the given GameObject to the Lua function LuaHelper.SetCurCopyMsgObj.
 */
using UnityEngine;

public static class ChatShare
{
    public static void SetCurCopyMsgObj(GameObject go)
    {
        LuaUtils.CallFunction("LuaHelper", "SetCurCopyMsgObj", go);
    }
}
