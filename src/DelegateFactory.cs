using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using LuaInterface;

/// <summary>
/// Turns a script function into a C# delegate of the type an exported method takes, so scripts can
/// pass a function wherever C# expects a callback. Invoking the delegate calls the function with the
/// delegate's arguments in order; a script error comes back as a LuaException to whoever invoked it.
/// A delegate that returns a value gets the function's first result, converted to the return type.
/// </summary>
public static class DelegateFactory
{
	static readonly MethodInfo callMethod = typeof(DelegateFactory).GetMethod("Call", BindingFlags.NonPublic | BindingFlags.Static);

	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		if (func == null)
		{
			return null;
		}
		MethodInfo invoke = t.GetMethod("Invoke");
		ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
		Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object))));
		Expression call = Expression.Call(callMethod, Expression.Constant(func), args, Expression.Constant(invoke.ReturnType, typeof(Type)));
		Expression body = invoke.ReturnType == typeof(void) ? Expression.Block(typeof(void), call) : Expression.Convert(call, invoke.ReturnType);
		return Expression.Lambda(t, body, ps).Compile();
	}

	static object Call(LuaFunction func, object[] args, Type returnType)
	{
		object[] results = func.Call(args);
		if (returnType == typeof(void))
		{
			return null;
		}
		object r = results.Length > 0 ? results[0] : null;
		if (r == null || returnType.IsInstanceOfType(r))
		{
			return r == null && returnType.IsValueType ? Activator.CreateInstance(returnType) : r;
		}
		return Convert.ChangeType(r, returnType);
	}
}
