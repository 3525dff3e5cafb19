// Stand-in for tolua (LuaInterface.ToLua): reading arguments from and pushing values onto the Lua stack.
// Numbers come to C# as double, tables as LuaTable, functions as LuaFunction, C# objects as themselves.
using System;
using KLua = KeraLua.Lua;

namespace LuaInterface
{
	public static class ToLua
	{
		internal static LuaException TypeError(KLua l, int stackPos, string expected)
		{
			object o;
			string got = LuaState.Get(l.Handle).TryGetObject(l, stackPos, out o) ? o.GetType().Name : l.TypeName(l.Type(stackPos));
			return new LuaException("bad argument #" + stackPos + " (" + expected + " expected, got " + got + ")");
		}

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int n = KLua.FromIntPtr(L).GetTop();
			if (n != count) throw new LuaException("no overload for method takes '" + n + "' arguments (expected " + count + ")");
		}

		public static object CheckObject(IntPtr L, int stackPos, Type type)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsNoneOrNil(stackPos)) return null;
			object o;
			if (LuaState.Get(L).TryGetObject(l, stackPos, out o) && type.IsInstanceOfType(o)) return o;
			throw TypeError(l, stackPos, type.Name);
		}

		// A destroyed Unity object comes back as null.
		public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
		{
			object o = CheckObject(L, stackPos, type);
			return o is UnityEngine.Object u && u == null ? null : o;
		}

		public static string CheckString(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsNoneOrNil(stackPos)) return null;
			if (!l.IsStringOrNumber(stackPos)) throw TypeError(l, stackPos, "string");
			return l.ToString(stackPos, false);
		}

		// A Lua string as its bytes (nil gives null).
		public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (l.IsNoneOrNil(stackPos)) return null;
			if (!l.IsStringOrNumber(stackPos)) throw TypeError(l, stackPos, "string");
			return l.ToBuffer(stackPos, false);
		}

		public static void Push(IntPtr L, UnityEngine.Object obj) { LuaState.Get(L).Push(KLua.FromIntPtr(L), obj); }

		public static void Push(IntPtr L, object obj) { LuaState.Get(L).Push(KLua.FromIntPtr(L), obj); }

		public static void Push(IntPtr L, UnityEngine.Vector3 v) { LuaState.Get(L).PushVector3(KLua.FromIntPtr(L), v); }

		public static void PushObject(IntPtr L, object obj) { LuaState.Get(L).PushObject(KLua.FromIntPtr(L), obj); }

		public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
		{
			KLua l = KLua.FromIntPtr(L);
			if (!l.IsFunction(stackPos)) return null;
			LuaState s = LuaState.Get(L);
			return new LuaFunction(s, s.RefAt(l, stackPos));
		}

		public static object ToVarObject(IntPtr L, int stackPos) { return LuaState.Get(L).ToVarObject(KLua.FromIntPtr(L), stackPos); }

		public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
		{
			object[] list = new object[count < 0 ? 0 : count];
			for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, stackPos + i);
			return list;
		}
	}
}
