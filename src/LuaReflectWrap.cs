/*
 * Builds a script library for one C# type by reflection and routes every call through a common
 * path. Register finds the exported members and registers one function per method name, holding
 * all its overloads, and a getter and setter per field or property. When a script calls, Call
 * walks the overloads and takes the first that Fits the stack; To converts each argument and Push
 * returns the result. Guard wraps every callback so that a C# exception becomes a script error
 * instead of escaping into native code.
 */
using System;
using System.Linq;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Registers a class whose generated Wrap is not in the project, in the form a generated Wrap gives it:
/// a library table named after the class with its public methods, fields and properties (less those
/// marked NoToLua). Instance members take the object first (obj:Method(...), obj.field); numbers are
/// truncated to integer parameters, functions become delegates, and a byte[] marked LuaByteBuffer
/// travels as a Lua string. An overload is chosen by the count and Lua types of the arguments.
/// </summary>
public static class LuaReflectWrap
{
	const BindingFlags Members = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;

	public static void Register(LuaState L, Type type)
	{
		L.BeginStaticLibs(type.Name);
		// IsSpecialName drops property accessors and operators, which are reached through RegVar
		// or not at all; open generic methods cannot be invoked without type arguments.
		foreach (IGrouping<string, MethodInfo> g in type.GetMethods(Members).Where(m => !m.IsSpecialName && !m.IsGenericMethodDefinition && Exported(m)).GroupBy(m => m.Name))
		{
			MethodInfo[] overloads = g.ToArray();
			L.RegFunction(g.Key, Guard(p => Call(p, g.Key, overloads)));
		}
		foreach (FieldInfo f in type.GetFields(Members).Where(Exported))
		{
			// Constants and readonly fields get no setter, so a script can only read them; the
			// value to store sits at stack slot 2.
			L.RegVar(f.Name, Guard(p => Push(p, f.GetValue(Target(p, f.IsStatic, type)), f)),
				f.IsInitOnly || f.IsLiteral ? null : Guard(p => { f.SetValue(Target(p, f.IsStatic, type), To(p, 2, f.FieldType)); return 0; }));
		}
		// Indexers are skipped because RegVar has no way to pass an index.
		foreach (PropertyInfo pi in type.GetProperties(Members).Where(pi => pi.GetIndexParameters().Length == 0 && Exported(pi)))
		{
			MethodInfo get = pi.GetGetMethod(), set = pi.GetSetMethod();
			L.RegVar(pi.Name, get == null ? null : Guard(p => Push(p, get.Invoke(Target(p, get.IsStatic, type), null), pi)),
				set == null ? null : Guard(p => { set.Invoke(Target(p, set.IsStatic, type), new[] { To(p, 2, pi.PropertyType) }); return 0; }));
		}
		L.EndStaticLibs();
	}

	static bool Exported(MemberInfo m)
	{
		return !m.IsDefined(typeof(NoToLuaAttribute), false);
	}

	static LuaCSFunction Guard(LuaCSFunction f)
	{
		return p =>
		{
			try
			{
				return f(p);
			}
			catch (Exception e)
			{
				// The inner exception of a TargetInvocationException is reported, so the script
				// sees the error the invoked member threw rather than the reflection wrapper.
				return LuaDLL.toluaL_exception(p, e is TargetInvocationException && e.InnerException != null ? e.InnerException : e, null);
			}
		};
	}

	static object Target(IntPtr L, bool isStatic, Type type)
	{
		if (isStatic)
		{
			return null;
		}
		// For instance members slot 1 holds the object (obj:Method(...) puts it there); nil there
		// is an error, not a static call.
		object o = ToLua.CheckObject(L, 1, type);
		if (o == null)
		{
			throw new LuaException("bad argument #1 (" + type.Name + " expected, got nil)");
		}
		return o;
	}

	static int Call(IntPtr L, string name, MethodInfo[] overloads)
	{
		int n = LuaDLL.lua_gettop(L);
		foreach (MethodInfo m in overloads)
		{
			// Instance methods read their arguments from slot 2, after the object.
			int first = m.IsStatic ? 1 : 2;
			ParameterInfo[] ps = m.GetParameters();
			if (!Fits(L, m, first, n, ps))
			{
				continue;
			}
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				int pos = first + i;
				if (ps[i].IsDefined(typeof(ParamArrayAttribute), false))
				{
					// A params array takes every remaining slot: with n = 5 and the array at slot
					// 3, it gets 3 values.
					args[i] = ToLua.ToParamsObject(L, pos, n - pos + 1);
				}
				else
				{
					// Trailing optional parameters that the script left out take their declared
					// defaults.
					args[i] = pos <= n ? To(L, pos, ps[i].ParameterType) : ps[i].DefaultValue;
				}
			}
			object r = m.Invoke(Target(L, m.IsStatic, m.DeclaringType), args);
			return m.ReturnType == typeof(void) ? 0 : Push(L, r, m.ReturnParameter);
		}
		// Reached when no overload fits, so a script calling with the wrong count or argument
		// types gets an error.
		throw new LuaException("no overload of '" + name + "' takes these " + n + " arguments");
	}

	static bool Fits(IntPtr L, MethodInfo m, int first, int n, ParameterInfo[] ps)
	{
		// Slot 1 must hold an object of the declaring type, or this instance overload is skipped.
		if (!m.IsStatic && (n < 1 || LuaDLL.lua_type(L, 1) != LuaTypes.LUA_TUSERDATA || !m.DeclaringType.IsInstanceOfType(ToLua.ToVarObject(L, 1))))
		{
			return false;
		}
		int count = n - first + 1;
		bool hasParams = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
		int fixedCount = hasParams ? ps.Length - 1 : ps.Length;
		// Rejected: fewer arguments than the required fixed parameters, too many without a params
		// array, or any ref or out parameter, which this path cannot return.
		if (count < ps.Take(fixedCount).Count(p => !p.IsOptional) || (!hasParams && count > ps.Length) || ps.Any(p => p.ParameterType.IsByRef))
		{
			return false;
		}
		// Only the fixed parameters are type-checked; params elements are converted without a
		// check.
		for (int i = 0; i < fixedCount && i < count; i++)
		{
			if (!Accepts(L, first + i, ps[i].ParameterType))
			{
				return false;
			}
		}
		return true;
	}

	static bool Accepts(IntPtr L, int pos, Type t)
	{
		switch (LuaDLL.lua_type(L, pos))
		{
			// Nil fits only reference types, so a value-type parameter, Nullable included, rejects
			// it.
			case LuaTypes.LUA_TNIL: return !t.IsValueType;
			case LuaTypes.LUA_TNUMBER: return t == typeof(object) || t.IsEnum || (t.IsPrimitive && t != typeof(bool));
			case LuaTypes.LUA_TSTRING: return t == typeof(object) || t == typeof(string) || t == typeof(byte[]);
			case LuaTypes.LUA_TBOOLEAN: return t == typeof(object) || t == typeof(bool);
			case LuaTypes.LUA_TFUNCTION: return t == typeof(object) || t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
			case LuaTypes.LUA_TTABLE: return t == typeof(object) || t == typeof(LuaTable);
			case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(ToLua.ToVarObject(L, pos));
		}
		return false;
	}

	static object To(IntPtr L, int pos, Type t)
	{
		if (LuaDLL.lua_type(L, pos) == LuaTypes.LUA_TNIL)
		{
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		}
		if (t == typeof(string))
		{
			return ToLua.CheckString(L, pos);
		}
		if (t == typeof(bool))
		{
			return LuaDLL.luaL_checkboolean(L, pos);
		}
		if (t.IsEnum)
		{
			return Enum.ToObject(t, (long)LuaDLL.luaL_checknumber(L, pos));
		}
		if (t.IsPrimitive)
		{
			double d = LuaDLL.luaL_checknumber(L, pos);
			// Floating types keep the number; integer types are truncated toward zero, so 2.7 and
			// -2.7 give 2 and -2. A value out of the target type's range throws, and Guard turns
			// that into a script error.
			return Convert.ChangeType(t == typeof(float) || t == typeof(double) ? d : Math.Truncate(d), t);
		}
		if (t == typeof(byte[]))
		{
			return ToLua.CheckByteBuffer(L, pos);
		}
		if (t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t))
		{
			LuaFunction func = ToLua.ToLuaFunction(L, pos);
			if (func == null)
			{
				throw new LuaException("bad argument #" + pos + " (function expected)");
			}
			return t == typeof(LuaFunction) ? func : DelegateFactory.CreateDelegate(t, func);
		}
		return t == typeof(object) || t == typeof(LuaTable) ? ToLua.ToVarObject(L, pos) : ToLua.CheckObject(L, pos, t);
	}

	static int Push(IntPtr L, object value, ICustomAttributeProvider member)
	{
		byte[] bytes = value as byte[];
		if (bytes != null && member.IsDefined(typeof(LuaByteBufferAttribute), false))
		{
			// The raw bytes go as a Lua string; unmarked byte arrays go through ToLua.Push.
			LuaDLL.lua_pushlstring(L, bytes, bytes.Length);
		}
		else
		{
			ToLua.Push(L, value);
		}
		return 1;
	}
}
