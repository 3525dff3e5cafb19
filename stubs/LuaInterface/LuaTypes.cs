// Stand-in for tolua (LuaInterface): the callback delegate, the Lua value types, the attributes the wraps carry, and the error type.
using System;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	public enum LuaTypes
	{
		LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
		LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
	}

	[AttributeUsage(AttributeTargets.All)]
	public class NoToLuaAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
	public class LuaByteBufferAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	// A Lua error (from a script, or raised by a C# function that Lua called).
	public class LuaException : Exception
	{
		public LuaException(string message, Exception inner = null) : base(message, inner) { }
	}
}
