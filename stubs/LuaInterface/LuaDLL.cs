// Stand-in for tolua (LuaInterface.LuaDLL): the Lua C API calls the wraps make, over KeraLua. Errors are thrown
// as LuaException (the trampoline of LuaState turns them into Lua errors); lua_error is never called from C#.
// The native modules (pb, sproto.core, protobuf.c, lpeg, cjson, cjson.safe, bit, socket.core) are plain empty tables.
using System;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L) { return KLua.FromIntPtr(L).GetTop(); }

		public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)KLua.FromIntPtr(L).Type(index); }

		public static void lua_pushboolean(IntPtr L, bool value) { KLua.FromIntPtr(L).PushBoolean(value); }

		public static void lua_pushinteger(IntPtr L, long value) { KLua.FromIntPtr(L).PushInteger(value); }

		public static void lua_pushnumber(IntPtr L, double value) { KLua.FromIntPtr(L).PushNumber(value); }

		public static void lua_pushstring(IntPtr L, string value)
		{
			KLua l = KLua.FromIntPtr(L);
			if (value == null) l.PushNil();
			else l.PushString(value);
		}

		public static void lua_pushlstring(IntPtr L, byte[] str, int size)
		{
			byte[] b = new byte[size];
			Array.Copy(str, b, size);
			KLua.FromIntPtr(L).PushBuffer(b);
		}

		public static double luaL_checknumber(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (!l.IsNumber(stackPos)) throw ToLua.TypeError(l, stackPos, "number");
			return l.ToNumber(stackPos);
		}

		public static bool luaL_checkboolean(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (!l.IsBoolean(stackPos)) throw ToLua.TypeError(l, stackPos, "boolean");
			return l.ToBoolean(stackPos);
		}

		// Never returns: the exception goes on to the trampoline, which raises it in Lua with its message.
		public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
		{
			if (msg == null && e is LuaException) throw e;
			throw new LuaException(msg == null ? e.Message : msg + e.Message, e);
		}

		static int EmptyModule(IntPtr L)
		{
			KLua.FromIntPtr(L).NewTable();
			return 1;
		}

		public static int luaopen_pb(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_sproto_core(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_protobuf_c(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_lpeg(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_cjson(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_cjson_safe(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_bit(IntPtr L) { return EmptyModule(L); }
		public static int luaopen_socket_core(IntPtr L) { return EmptyModule(L); }
	}
}
