/*
 * Bridges network packets and Lua through one static byte buffer. Lua fills data and calls Send,
 * while Handler exposes incoming bytes in data only for the duration of the call to
 * LuaReceiver.Handler.
 */
using UnityEngine;
using LuaInterface;

public static class LuaProto
{
    static LuaInterface.LuaState lua;
    /// <summary>
    /// Both static fields keep pointing at the old state after RelaodInstance until
    /// ResetLuaHandlerFun runs.
    /// </summary>
    static LuaInterface.LuaFunction handlerFunc;

    static LuaProto()
    {
        lua = LuaManager.Instance.Lua;
        handlerFunc = lua.GetFunction("LuaReceiver.Handler", true);
    }

    public static void ResetLuaHandlerFun()
    {
        lua = LuaManager.Instance.Lua;
        handlerFunc = lua.GetFunction("LuaReceiver.Handler", true);
    }


	[LuaInterface.LuaByteBuffer]
	public static byte[] data;
    public static bool Empty
    {
        get { return data == null || data.Length == 0; }
    }

	public static void Send(ushort id, bool isWait = true) {
		Client.Instance.Send(new Packet(id, ref data), isWait);
        data = null;
	}
	
	[NoToLua]
	public static void Handler(ushort id, ref byte[] data) {
        LuaProto.data = data;
		if (handlerFunc != null) 
		{
            handlerFunc.Call(id);
		}
        LuaProto.data = null;
	}
}
