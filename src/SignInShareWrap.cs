/// <summary>
/// Exposes the static flag SignInShare.isSignIn to Lua as a readable and writable variable of a
/// "SignInShare" static library.
/// </summary>
public class SignInShareWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("SignInShare");
		L.RegVar("isSignIn", get_isSignIn, set_isSignIn);
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isSignIn(System.IntPtr L)
	{
		LuaInterface.LuaDLL.lua_pushboolean(L, SignInShare.isSignIn);
		// Reports one return value, the boolean just pushed.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isSignIn(System.IntPtr L)
	{
		int result;
		try
		{
			// The assigned value is read from stack slot 2.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			SignInShare.isSignIn = arg0;
			result = 0;
		}
		catch (System.Exception e)
		{
			// Any exception is handed back to Lua as an error rather than escaping the callback.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
