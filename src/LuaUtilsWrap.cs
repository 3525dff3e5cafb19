/// <summary>
/// Exposes the static operations of LuaUtils to Lua scripts as one table of native-callable
/// functions. Register fills a table named LuaUtils on a LuaState, pairing each Lua name with a
/// static callback in this class. Each callback reads its arguments from the Lua stack by position,
/// checks and converts them to C# types, forwards them to the LuaUtils method of the same name,
/// pushes any result, and returns how many results it pushed. Callback-typed arguments accept
/// either a plain Lua function, wrapped through DelegateFactory, or an existing delegate object.
/// Every callback catches managed exceptions and turns them into Lua errors. The class keeps no
/// state, so Register only has to run once on a state before scripts call into the table.
/// </summary>
public class LuaUtilsWrap
{
	/// <summary>
	/// Opens the static library table LuaUtils, adds one entry per RegFunction and then closes it.
	/// The quoted string is the key scripts index, as in LuaUtils.PlaySound(id, fn), and it is
	/// matched to the callback only by this pairing, so renaming a C# method does not change the
	/// Lua name. The registrations only land in the LuaUtils table while it is open, so
	/// BeginStaticLibs has to come first and EndStaticLibs last.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginStaticLibs("LuaUtils");
		L.RegFunction("Init", Init);
		L.RegFunction("LuaUpdate", LuaUpdate);
		L.RegFunction("Load", Load);
		L.RegFunction("GetResource", GetResource);
		L.RegFunction("GetResourceGO", GetResourceGO);
		L.RegFunction("GetABResource", GetABResource);
		L.RegFunction("HasResource", HasResource);
		L.RegFunction("GetAtlas", GetAtlas);
		L.RegFunction("SetUITexture", SetUITexture);
		L.RegFunction("GetLanguage", GetLanguage);
		L.RegFunction("GetCurLanguageCode", GetCurLanguageCode);
		L.RegFunction("AddMessage", AddMessage);
		L.RegFunction("RemoveMessage", RemoveMessage);
		L.RegFunction("SendMessage", SendMessage);
		L.RegFunction("GetChildGO", GetChildGO);
		L.RegFunction("GetChildTF", GetChildTF);
		L.RegFunction("GetComponent", GetComponent);
		L.RegFunction("GetInstanceID", GetInstanceID);
		L.RegFunction("GetComponentID", GetComponentID);
		L.RegFunction("SetLocalPosTF", SetLocalPosTF);
		L.RegFunction("SetTweenerStyle", SetTweenerStyle);
		L.RegFunction("SetTweenRotationXY", SetTweenRotationXY);
		L.RegFunction("SetTweenPositionXY", SetTweenPositionXY);
		L.RegFunction("SetTweenScaleXY", SetTweenScaleXY);
		L.RegFunction("SetTweenAlpha", SetTweenAlpha);
		L.RegFunction("SetCompentEnable", SetCompentEnable);
		L.RegFunction("SetRotationTF", SetRotationTF);
		L.RegFunction("SetScaleTF", SetScaleTF);
		L.RegFunction("SetLocalPosGO", SetLocalPosGO);
		L.RegFunction("SetPosTF", SetPosTF);
		L.RegFunction("SetPosGO", SetPosGO);
		L.RegFunction("TransformPoint", TransformPoint);
		L.RegFunction("InverseTransformPoint", InverseTransformPoint);
		L.RegFunction("SetWidgetSize", SetWidgetSize);
		L.RegFunction("SetWidgetPivotCenter", SetWidgetPivotCenter);
		L.RegFunction("SetWidgetGrey", SetWidgetGrey);
		L.RegFunction("SetWidgetAlphaColor", SetWidgetAlphaColor);
		L.RegFunction("SetSpriteColor", SetSpriteColor);
		L.RegFunction("SetLabelColor", SetLabelColor);
		L.RegFunction("SetLabelGradientColor", SetLabelGradientColor);
		L.RegFunction("SetLabelEffectColor", SetLabelEffectColor);
		L.RegFunction("SetPanelWidth", SetPanelWidth);
		L.RegFunction("ScrollMoveRelative", ScrollMoveRelative);
		L.RegFunction("SetSpriteName", SetSpriteName);
		L.RegFunction("AddClick", AddClick);
		L.RegFunction("AddParamClick", AddParamClick);
		L.RegFunction("AddParamDoubleClick", AddParamDoubleClick);
		L.RegFunction("AddPress", AddPress);
		L.RegFunction("AddParamDrag", AddParamDrag);
		L.RegFunction("AddParamPress", AddParamPress);
		L.RegFunction("AddDragStart", AddDragStart);
		L.RegFunction("AddDragOut", AddDragOut);
		L.RegFunction("AddDragEnd", AddDragEnd);
		L.RegFunction("InputChange", InputChange);
		L.RegFunction("SliderChange", SliderChange);
		L.RegFunction("InputSubmit", InputSubmit);
		L.RegFunction("GridSort", GridSort);
		L.RegFunction("SetMapSelectGrid", SetMapSelectGrid);
		L.RegFunction("SetBoxCollider", SetBoxCollider);
		L.RegFunction("CheckUrl", CheckUrl);
		L.RegFunction("GetUrlData", GetUrlData);
		L.RegFunction("Jump", Jump);
		L.RegFunction("AddPropertyLabel", AddPropertyLabel);
		L.RegFunction("IsWordLegal", IsWordLegal);
		L.RegFunction("StopSound", StopSound);
		L.RegFunction("PlaySound", PlaySound);
		L.RegFunction("PlayDucking", PlayDucking);
		L.RegFunction("IsMusic", IsMusic);
		L.RegFunction("IsSound", IsSound);
		L.RegFunction("AddParticle", AddParticle);
		L.RegFunction("AddParticleWithQueue", AddParticleWithQueue);
		L.RegFunction("GetWidgetRenderQueue", GetWidgetRenderQueue);
		L.RegFunction("RemoveParticle", RemoveParticle);
		L.RegFunction("CompareToString", CompareToString);
		L.RegFunction("PlayerPrefsSetString", PlayerPrefsSetString);
		L.RegFunction("PlayerPrefsGetString", PlayerPrefsGetString);
		L.RegFunction("PlayerPrefsDelete", PlayerPrefsDelete);
		L.RegFunction("PlayerPrefsGetInt", PlayerPrefsGetInt);
		L.RegFunction("PlayerPrefsSetInt", PlayerPrefsSetInt);
		L.RegFunction("GetKeyboardHeight", GetKeyboardHeight);
		L.RegFunction("SetAllianceFlag", SetAllianceFlag);
		L.RegFunction("AddAllianceBaseFlag", AddAllianceBaseFlag);
		L.RegFunction("AddRowFormation", AddRowFormation);
		L.RegFunction("AddOneRadomArmy", AddOneRadomArmy);
		L.RegFunction("GetFormationConfig", GetFormationConfig);
		L.RegFunction("IsCollectAllianceRes", IsCollectAllianceRes);
		L.RegFunction("IsHaveMarchAllianceBanckQueue", IsHaveMarchAllianceBanckQueue);
		L.RegFunction("OpenUrl", OpenUrl);
		L.RegFunction("TrackCoustomEvent", TrackCoustomEvent);
		L.RegFunction("GetNoSymbolString", GetNoSymbolString);
		L.RegFunction("SetTweenFinishedCallBack", SetTweenFinishedCallBack);
		L.RegFunction("GetServersCount", GetServersCount);
		L.RegFunction("IsUnityEditor", IsUnityEditor);
		// Pairs with the BeginStaticLibs call at the top; anything registered after this point no
		// longer goes into the LuaUtils table.
		L.EndStaticLibs();
	}

	/// <summary>
	/// Lua entry for LuaUtils.Init. It takes no arguments and returns nothing to Lua.
	/// MonoPInvokeCallback marks a static method that native Lua calls through a function pointer,
	/// which ahead-of-time compiled players need. Every callback in this class carries it for that
	/// reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly this many arguments are on the stack, so
			// LuaUtils.Init(x) fails here before LuaUtils is reached.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaUtils.Init();
			// A Lua C function returns the number of values it left on the stack as results; 0
			// means the Lua call evaluates to nothing.
			return 0;
		}
		catch(System.Exception e)
		{
			// Converts the managed exception into a Lua error so it never unwinds through native
			// Lua frames. Its return value is passed straight back as the callback's result. Every
			// callback ends the same way.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards a parameterless call to LuaUtils.LuaUpdate and gives Lua no result. Any exception
	/// it throws reaches the calling script as a Lua error instead of being swallowed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaUpdate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaUtils.LuaUpdate();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a string and a completion callback and hands both to LuaUtils.Load. Nothing is pushed
	/// back, so a script gets any outcome only through the callback it supplied.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Load(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LoadManager.LoadCallBack arg1 = null;
			// The runtime Lua type of argument 2 decides how the callback is built. A Lua function
			// is wrapped in a new delegate; any other value must already be a LoadCallBack object.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 // CheckObject raises a Lua error when the value is not of the requested delegate
				 // type, so passing a number or table here fails the call.
				 arg1 = (LoadManager.LoadCallBack)LuaInterface.ToLua.CheckObject(L, 2, typeof(LoadManager.LoadCallBack));
			}
			else
			{
				// Takes a reference to the Lua function at stack index 2 so the delegate built
				// next can call it later, after this callback has returned.
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds a LoadCallBack whose invocation runs the Lua function.
				// The `as` cast gives null, not an exception, if the factory returns some other
				// type.
				arg1 = DelegateFactory.CreateDelegate(typeof(LoadManager.LoadCallBack), func) as LoadManager.LoadCallBack;
			}
			LuaUtils.Load(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two strings and returns the object LuaUtils.GetResource finds for them. Push chooses
	/// its encoding from the value's runtime type, so Lua receives whatever kind of object comes
	/// back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetResource(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.Object o = LuaUtils.GetResource(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same two-string argument shape as GetResource, but the result is typed as a GameObject
	/// before it is pushed to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetResourceGO(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = LuaUtils.GetResourceGO(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads a name and a type string and pushes the UnityEngine.Object that LuaUtils.GetABResource
	/// returns for that pair.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetABResource(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String name = LuaInterface.ToLua.CheckString(L, 1);
			System.String type = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Object go = LuaUtils.GetABResource(name, type);
			LuaInterface.ToLua.Push(L, go);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string in, one Lua boolean out, taken from LuaUtils.HasResource.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int HasResource(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = LuaUtils.HasResource(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads two strings and pushes the UIAtlas that LuaUtils.GetAtlas returns for them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int GetAtlas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UIAtlas o = LuaUtils.GetAtlas(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two strings, a UITexture and a boolean, in that order, and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetUITexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// CheckUnityObject raises a Lua error if argument 3 is not a UITexture, so a
			// GameObject holding one is rejected.
			UITexture arg2 = (UITexture)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UITexture));
			// luaL_checkboolean requires an actual Lua boolean at index 4.
			bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			LuaUtils.SetUITexture(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Looks up one string through LuaUtils.GetLanguage and pushes the resulting string to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLanguage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = LuaUtils.GetLanguage(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes no arguments and pushes the string LuaUtils.GetCurLanguageCode returns.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCurLanguageCode(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.String o = LuaUtils.GetCurLanguageCode();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a numeric id and an IMessage object, passes them to LuaUtils.AddMessage, and returns
	/// nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddMessage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// luaL_checknumber yields a double and the int cast truncates toward zero, so 12.7
			// becomes 12 and -3.5 becomes -3, never rounded.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// Argument 2 must be a userdata whose object implements IMessage; a Lua table or
			// function fails the check.
			IMessage arg1 = (IMessage)LuaInterface.ToLua.CheckObject(L, 2, typeof(IMessage));
			LuaUtils.AddMessage(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes the same number-plus-IMessage pair as AddMessage and forwards it to
	/// LuaUtils.RemoveMessage, again with the id truncated to an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveMessage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			IMessage arg1 = (IMessage)LuaInterface.ToLua.CheckObject(L, 2, typeof(IMessage));
			LuaUtils.RemoveMessage(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Accepts a variable number of arguments: a numeric id first, then any values, which are
	/// forwarded as an object array.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendMessage(System.IntPtr L)
	{
		try
		{		
			// No CheckArgsCount here. lua_gettop gives the total argument count, and that is used
			// to size the trailing parameter list.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Calling with no arguments still fails here, because index 1 must hold a number.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// Gathers count - 1 values starting at index 2. For SendMessage(5, "a", 3), count is
			// 3, so the id is 5 and objs1 holds the two values "a" and 3.
			object[] objs1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
			LuaUtils.SendMessage(arg0, objs1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a parent Transform and a name string, and pushes the GameObject that
	/// LuaUtils.GetChildGO returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetChildGO(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.GameObject o = LuaUtils.GetChildGO(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same inputs as GetChildGO, but pushes the Transform that LuaUtils.GetChildTF returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int GetChildTF(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UnityEngine.Transform o = LuaUtils.GetChildTF(arg0, arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a Transform and two strings and pushes the Component that LuaUtils.GetComponent
	/// returns, typed only as Component.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int GetComponent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.Component o = LuaUtils.GetComponent(arg0, arg1, arg2);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a GameObject and pushes the int from LuaUtils.GetInstanceID as a Lua integer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int GetInstanceID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int o = LuaUtils.GetInstanceID(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a GameObject and a string and pushes the int from LuaUtils.GetComponentID.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int GetComponentID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			int o = LuaUtils.GetComponentID(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a Transform and three numbers and forwards them to LuaUtils.SetLocalPosTF; nothing is
    /// returned.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetLocalPosTF(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			// The cast narrows Lua's double to float, so digits beyond float precision are dropped
			// before LuaUtils sees the value.
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetLocalPosTF(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UITweener and an integer style value, truncated from the Lua number, and forwards
	/// both to LuaUtils.SetTweenerStyle.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenerStyle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UITweener arg0 = (UITweener)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UITweener));
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.SetTweenerStyle(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a TweenRotation followed by six numbers, so seven arguments in all. The numbers go to
	/// LuaUtils.SetTweenRotationXY in the same order they were given.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenRotationXY(System.IntPtr L)
	{
		try
		{
			// Exactly seven arguments are required; passing only some of the six numbers fails
			// here rather than defaulting the rest.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			TweenRotation arg0 = (TweenRotation)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(TweenRotation));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			float arg6 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			LuaUtils.SetTweenRotationXY(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same seven-argument layout as SetTweenRotationXY, but the first argument must be a
	/// TweenPosition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenPositionXY(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			TweenPosition arg0 = (TweenPosition)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(TweenPosition));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			float arg6 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			LuaUtils.SetTweenPositionXY(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same seven-argument layout, with a TweenScale as the first argument.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenScaleXY(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			TweenScale arg0 = (TweenScale)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(TweenScale));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			float arg6 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			LuaUtils.SetTweenScaleXY(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a TweenAlpha and two numbers, narrowed to float, and forwards them to
	/// LuaUtils.SetTweenAlpha.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenAlpha(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TweenAlpha arg0 = (TweenAlpha)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(TweenAlpha));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaUtils.SetTweenAlpha(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes any MonoBehaviour and a boolean and forwards both to LuaUtils.SetCompentEnable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int SetCompentEnable(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Checked against MonoBehaviour, so other components such as a Transform or a Collider
			// are rejected here.
			UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.MonoBehaviour));
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaUtils.SetCompentEnable(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a Transform and three numbers, narrowed to float, and passes them to
	/// LuaUtils.SetRotationTF.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetRotationTF(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetRotationTF(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a Transform and three numbers, narrowed to float, and passes them to
	/// LuaUtils.SetScaleTF.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetScaleTF(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetScaleTF(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Like SetLocalPosTF, but the first argument must be a GameObject rather than a Transform.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetLocalPosGO(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetLocalPosGO(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a Transform and three numbers and passes them to LuaUtils.SetPosTF.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetPosTF(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetPosTF(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a GameObject and three numbers and passes them to LuaUtils.SetPosGO.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]  
	static int SetPosGO(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetPosGO(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a Transform and three numbers and pushes the Vector3 that LuaUtils.TransformPoint
	/// returns as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int TransformPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Vector3 o = LuaUtils.TransformPoint(arg0, arg1, arg2, arg3);
			// This Push call takes the Vector3 overload, so Lua receives a vector value rather
			// than a generic object wrapper.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same argument shape as TransformPoint; pushes the Vector3 from
	/// LuaUtils.InverseTransformPoint.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int InverseTransformPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			UnityEngine.Vector3 o = LuaUtils.InverseTransformPoint(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIWidget and two numbers, each truncated to int (for example 99.9 becomes 99), and
    /// forwards them to LuaUtils.SetWidgetSize.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetWidgetSize(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UIWidget arg0 = (UIWidget)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIWidget));
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			LuaUtils.SetWidgetSize(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes only a UIWidget and passes it to LuaUtils.SetWidgetPivotCenter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetWidgetPivotCenter(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UIWidget arg0 = (UIWidget)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIWidget));
			LuaUtils.SetWidgetPivotCenter(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIWidget and a boolean and passes both to LuaUtils.SetWidgetGrey.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetWidgetGrey(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIWidget arg0 = (UIWidget)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIWidget));
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaUtils.SetWidgetGrey(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIWidget followed by four numbers, each narrowed to float, and passes them in order
    /// to LuaUtils.SetWidgetAlphaColor.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetWidgetAlphaColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UIWidget arg0 = (UIWidget)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIWidget));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			LuaUtils.SetWidgetAlphaColor(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UISprite and three numbers, narrowed to float, and passes them to
	/// LuaUtils.SetSpriteColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetSpriteColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UISprite arg0 = (UISprite)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UISprite));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetSpriteColor(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UILabel and three numbers, narrowed to float, and passes them to
	/// LuaUtils.SetLabelColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetLabelColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UILabel arg0 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetLabelColor(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UILabel, a boolean and three numbers. The boolean sits second, ahead of the numbers,
	/// so the call order must match.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetLabelGradientColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			UILabel arg0 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			LuaUtils.SetLabelGradientColor(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UILabel and three numbers and passes them to LuaUtils.SetLabelEffectColor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetLabelEffectColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			UILabel arg0 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			LuaUtils.SetLabelEffectColor(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIPanel and one number, narrowed to float, and passes them to
    /// LuaUtils.SetPanelWidth.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetPanelWidth(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIPanel arg0 = (UIPanel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIPanel));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.SetPanelWidth(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIScrollView and one number and passes them to LuaUtils.ScrollMoveRelative.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ScrollMoveRelative(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIScrollView arg0 = (UIScrollView)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIScrollView));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.ScrollMoveRelative(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UISprite and two strings and passes them to LuaUtils.SetSpriteName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int SetSpriteName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UISprite arg0 = (UISprite)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UISprite));
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			System.String arg2 = LuaInterface.ToLua.CheckString(L, 3);
			LuaUtils.SetSpriteName(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Attaches a click handler. Argument 1 is the target GameObject and argument 2 is either a Lua
    /// function or a VoidDelegate object.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.VoidDelegate arg1 = null;
			// The delegate is built from the runtime type of argument 2, as in Load. A Lua
			// function is wrapped; anything else must already be a VoidDelegate.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.VoidDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.VoidDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The wrapped delegate keeps the Lua function reference, so the handler can run
				// long after this callback returns.
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.VoidDelegate), func) as UIEventListener.VoidDelegate;
			}
			LuaUtils.AddClick(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Like AddClick, but it uses a ParamDelegate and takes a third argument of any Lua type, which
	/// is forwarded alongside the handler.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddParamClick(System.IntPtr L)
	{
		try
		{
			// An explicit nil for the third argument still counts toward the three, but leaving it
			// off fails this check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			// ToVarObject accepts any Lua type, so no type check is made on the extra value; what
			// it holds is up to LuaUtils.AddParamClick.
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddParamClick(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Same three-argument shape as AddParamClick: a GameObject, a Lua function or ParamDelegate,
    /// and an extra value of any type.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddParamDoubleClick(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddParamDoubleClick(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a GameObject and a BoolDelegate, given either as a Lua function or as an existing
    /// delegate object. There is no extra value argument.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddPress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.BoolDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.BoolDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.BoolDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// Wrapping uses the BoolDelegate type, so the Lua function is called with whatever
				// arguments that delegate type carries.
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.BoolDelegate), func) as UIEventListener.BoolDelegate;
			}
			LuaUtils.AddPress(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// A GameObject, a ParamDelegate and an extra value of any type are forwarded to
	/// LuaUtils.AddParamDrag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddParamDrag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddParamDrag(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Like AddParamClick, but the handler is a BoolParamDelegate; arguments 2 and 3 follow the
    /// same rules.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddParamPress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.BoolParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.BoolParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.BoolParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The delegate type passed to DelegateFactory must match the cast type; otherwise
				// the `as` cast leaves arg1 null.
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.BoolParamDelegate), func) as UIEventListener.BoolParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddParamPress(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a GameObject, a ParamDelegate and an extra value, and forwards them to
	/// LuaUtils.AddDragStart.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddDragStart(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddDragStart(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same three-argument shape as AddDragStart, forwarded to LuaUtils.AddDragOut.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddDragOut(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddDragOut(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Same three-argument shape as AddDragStart, forwarded to LuaUtils.AddDragEnd.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int AddDragEnd(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UIEventListener.ParamDelegate arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (UIEventListener.ParamDelegate)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIEventListener.ParamDelegate));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(UIEventListener.ParamDelegate), func) as UIEventListener.ParamDelegate;
			}
			System.Object arg2 = LuaInterface.ToLua.ToVarObject(L, 3);
			LuaUtils.AddDragEnd(arg0, arg1, arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UIInput and an EventDelegate.Callback, given as a Lua function or a delegate object,
	/// and passes them to LuaUtils.InputChange.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InputChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIInput arg0 = (UIInput)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIInput));
			EventDelegate.Callback arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (EventDelegate.Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(EventDelegate.Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
			}
			LuaUtils.InputChange(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Same callback handling as InputChange, but argument 1 must be a UISlider.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SliderChange(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UISlider arg0 = (UISlider)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UISlider));
			EventDelegate.Callback arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (EventDelegate.Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(EventDelegate.Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
			}
			LuaUtils.SliderChange(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a UIInput and a Callback as InputChange does, but forwards them to
    /// LuaUtils.InputSubmit.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InputSubmit(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIInput arg0 = (UIInput)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIInput));
			EventDelegate.Callback arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (EventDelegate.Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(EventDelegate.Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
			}
			LuaUtils.InputSubmit(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a UIGrid and a second value of any Lua type, read with ToVarObject and left unchecked,
	/// and passes both to LuaUtils.GridSort.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GridSort(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIGrid arg0 = (UIGrid)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UIGrid));
			System.Object arg1 = LuaInterface.ToLua.ToVarObject(L, 2);
			LuaUtils.GridSort(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two numbers, each truncated to int, and passes them to LuaUtils.SetMapSelectGrid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetMapSelectGrid(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.SetMapSelectGrid(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a BoxCollider followed by six numbers, each narrowed to float, and passes them in
	/// order to LuaUtils.SetBoxCollider.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBoxCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			UnityEngine.BoxCollider arg0 = (UnityEngine.BoxCollider)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.BoxCollider));
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			float arg3 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			float arg6 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			LuaUtils.SetBoxCollider(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and pushes the string LuaUtils.CheckUrl returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = LuaUtils.CheckUrl(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a UILabel and pushes the string LuaUtils.GetUrlData returns for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUrlData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UILabel arg0 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UILabel));
			System.String o = LuaUtils.GetUrlData(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Variadic, like SendMessage: a numeric first argument, then any number of values forwarded as
    /// an object array.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Jump(System.IntPtr L)
	{
		try
		{		
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			// For Jump(3), count is 1 and no values follow, so a count of 0 is requested starting
			// at index 2.
			object[] objs1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
			LuaUtils.Jump(arg0, objs1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a number then a UILabel. The order is reversed from most label wrappers here, which
	/// take the widget first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddPropertyLabel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			UILabel arg1 = (UILabel)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UILabel));
			LuaUtils.AddPropertyLabel(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes one string and pushes the boolean LuaUtils.IsWordLegal returns.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsWordLegal(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = LuaUtils.IsWordLegal(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one number, truncated to int, and passes it to LuaUtils.StopSound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StopSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			LuaUtils.StopSound(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a numeric id and a SoundCallBack, given either as a Lua function or as an existing
    /// delegate object.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlaySound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			SoundManager.SoundCallBack arg1 = null;
			// A Lua function is wrapped as SoundCallBack; any other value must already be a
			// SoundCallBack object, or CheckObject raises an error.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (SoundManager.SoundCallBack)LuaInterface.ToLua.CheckObject(L, 2, typeof(SoundManager.SoundCallBack));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg1 = DelegateFactory.CreateDelegate(typeof(SoundManager.SoundCallBack), func) as SoundManager.SoundCallBack;
			}
			LuaUtils.PlaySound(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one number, truncated to int, and passes it to LuaUtils.PlayDucking.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayDucking(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			LuaUtils.PlayDucking(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes one boolean and passes it to LuaUtils.IsMusic. It returns 0, so the Lua call yields no
    /// value.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsMusic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			LuaUtils.IsMusic(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one boolean and passes it to LuaUtils.IsSound. Like IsMusic, it pushes nothing back to
	/// Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int IsSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			LuaUtils.IsSound(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two strings, a number, a Transform and two booleans, exactly six arguments, and pushes
	/// the object LuaUtils.AddParticle returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddParticle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			bool arg5 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
			var o = LuaUtils.AddParticle(arg0, arg1, arg2, arg3, arg4, arg5);
			// PushObject pushes the result as a userdata of its runtime type, without the type
			// dispatch that Push does.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Same as AddParticle plus a seventh numeric argument, truncated to int. The result is pushed
    /// the same way.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddParticleWithQueue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			UnityEngine.Transform arg3 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.Transform));
			bool arg4 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			bool arg5 = LuaInterface.LuaDLL.luaL_checkboolean(L, 6);
			int arg6 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			var o = LuaUtils.AddParticleWithQueue(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a GameObject and pushes the int from LuaUtils.GetWidgetRenderQueue as a Lua integer.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetWidgetRenderQueue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int o = LuaUtils.GetWidgetRenderQueue(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a single ParticleEntity object and passes it to LuaUtils.RemoveParticle.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveParticle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects any value that is not a ParticleEntity userdata, so a Transform
			// or a table fails here.
			ParticleEntity arg0 = (ParticleEntity)LuaInterface.ToLua.CheckObject(L, 1, typeof(ParticleEntity));
			LuaUtils.RemoveParticle(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes two strings and pushes the boolean LuaUtils.CompareToString returns.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CompareToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			bool o = LuaUtils.CompareToString(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a key and a string value and passes them to LuaUtils.PlayerPrefsSetString.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayerPrefsSetString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String arg1 = LuaInterface.ToLua.CheckString(L, 2);
			LuaUtils.PlayerPrefsSetString(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a key and pushes the string LuaUtils.PlayerPrefsGetString returns for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayerPrefsGetString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = LuaUtils.PlayerPrefsGetString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a key and passes it to LuaUtils.PlayerPrefsDelete.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayerPrefsDelete(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LuaUtils.PlayerPrefsDelete(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a key and pushes the int LuaUtils.PlayerPrefsGetInt returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayerPrefsGetInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			int o = LuaUtils.PlayerPrefsGetInt(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a key and a number and passes them to LuaUtils.PlayerPrefsSetInt.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int PlayerPrefsSetInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Truncated toward zero, so storing 2.9 from Lua saves 2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.PlayerPrefsSetInt(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes no arguments and pushes the int LuaUtils.GetKeyboardHeight returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]   
	static int GetKeyboardHeight(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = LuaUtils.GetKeyboardHeight();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes a GameObject and a number, truncated to int, and passes them to
	/// LuaUtils.SetAllianceFlag.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetAllianceFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaUtils.SetAllianceFlag(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes a GameObject and passes it to LuaUtils.AddAllianceBaseFlag.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddAllianceBaseFlag(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaUtils.AddAllianceBaseFlag(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes three numbers, each truncated to int, and pushes the boolean LuaUtils.AddRowFormation
    /// returns.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddRowFormation(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			bool o = LuaUtils.AddRowFormation(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes eight arguments in a fixed order and pushes the int result from
	/// LuaUtils.AddOneRadomArmy: a boolean, then six numbers each truncated to int, then one value
	/// of any type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddOneRadomArmy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 8);
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			int arg6 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			// The eighth argument is read with ToVarObject, so it may be any Lua value, but it
			// must still be present for the count of eight.
			System.Object arg7 = LuaInterface.ToLua.ToVarObject(L, 8);
			int o = LuaUtils.AddOneRadomArmy(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a number, truncated to int, and pushes the FormationConfig that
	/// LuaUtils.GetFormationConfig returns as a userdata.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFormationConfig(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			FormationConfig o = LuaUtils.GetFormationConfig(arg0);
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes two numbers, each truncated to int, and pushes the boolean
	/// LuaUtils.IsCollectAllianceRes returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsCollectAllianceRes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool o = LuaUtils.IsCollectAllianceRes(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    
    /// <summary>
    /// Takes no arguments and pushes the boolean LuaUtils.IsHaveMarchAllianceBanckQueue returns.
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int IsHaveMarchAllianceBanckQueue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = LuaUtils.IsHaveMarchAllianceBanckQueue();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and passes it to LuaUtils.OpenUrl; nothing is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OpenUrl(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LuaUtils.OpenUrl(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes one string and passes it to LuaUtils.TrackCoustomEvent.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TrackCoustomEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			LuaUtils.TrackCoustomEvent(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and pushes the string LuaUtils.GetNoSymbolString returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))] 
	static int GetNoSymbolString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			System.String arg0 = LuaInterface.ToLua.CheckString(L, 1);
			System.String o = LuaUtils.GetNoSymbolString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes a UITweener and a Callback, given either as a Lua function or as an existing delegate
	/// object, and passes them to LuaUtils.SetTweenFinishedCallBack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetTweenFinishedCallBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UITweener arg0 = (UITweener)LuaInterface.ToLua.CheckUnityObject(L, 1, typeof(UITweener));
			EventDelegate.Callback arg1 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (EventDelegate.Callback)LuaInterface.ToLua.CheckObject(L, 2, typeof(EventDelegate.Callback));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The wrapped Callback holds the Lua function reference, so it can run when
				// LuaUtils invokes it later rather than during this call.
				arg1 = DelegateFactory.CreateDelegate(typeof(EventDelegate.Callback), func) as EventDelegate.Callback;
			}
			LuaUtils.SetTweenFinishedCallBack(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes no arguments and pushes the int LuaUtils.GetServersCount returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetServersCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			int o = LuaUtils.GetServersCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Takes no arguments and pushes the boolean LuaUtils.IsUnityEditor returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsUnityEditor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = LuaUtils.IsUnityEditor();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
