/*
 * Base component for a row built by ScrollController. When luaName is set, Init, SetData and Clear
 * call luaName.Init, luaName.SetData and luaName.Clear, passing the GameObject's instance id first
 * so the Lua side can tell rows apart. Functions are looked up once per module and name and cached
 * in funcDic until ClearAll disposes them.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class ScrollItem : MonoBehaviour
{
	[HideInInspector]
	public GameObject mGameObject;

	protected Transform mTransform;

	protected ScrollController scrollCtrl;

	public string luaName;

	public ScrollData data;

	[NoToLua]
	public virtual void Init(ScrollController scrollCtrl)
	{
		this.mGameObject = base.gameObject;
		this.mTransform = base.transform;
		this.scrollCtrl = scrollCtrl;
		if (!string.IsNullOrEmpty(this.luaName))
		{
			ScrollItem.CallFunc(this.luaName, "Init", new object[]
			{
				this.mGameObject.GetInstanceID(),
				this.mTransform,
				this.scrollCtrl
			});
		}
	}

	[NoToLua]
	public virtual void SetData(ScrollData data)
	{
		this.mGameObject.SetActive(true);
		if (!string.IsNullOrEmpty(this.luaName))
		{
			ScrollItem.CallFunc(this.luaName, "SetData", new object[]
			{
				this.mGameObject.GetInstanceID(),
				data
			});
		}
		// The field is updated only after the Lua call.
		this.data = data;
	}

	[NoToLua]
	public virtual void SetPosition(float x, float y)
	{
		this.mTransform.localPosition = new Vector2
		{
			x = x,
			y = y
		};
	}

	[NoToLua]
	public virtual void Clear()
	{
		// Hiding the object here is what takes a pooled row off screen.
		this.mGameObject.SetActive(false);
		if (!string.IsNullOrEmpty(this.luaName))
		{
			ScrollItem.CallFunc(this.luaName, "Clear", new object[]
			{
				this.mGameObject.GetInstanceID()
			});
		}
	}

	[NoToLua]
	public virtual void Dispose()
	{
		this.Clear();
		this.scrollCtrl = null;
		this.mTransform = null;
		if (this.mGameObject != null)
		{
			UnityEngine.Object.DestroyImmediate(this.mGameObject);
			this.mGameObject = null;
		}
	}

	public static void ClearAll()
	{
		// Disposes every cached function and empties the cache, so later calls look the functions
		// up again.
		foreach (Dictionary<string, LuaFunction> dictionary in ScrollItem.funcDic.Values)
		{
			foreach (LuaFunction luaFunction in dictionary.Values)
			{
				luaFunction.Dispose();
			}
			dictionary.Clear();
		}
		ScrollItem.funcDic.Clear();
	}

	private static void CallFunc(string luaName, string funcName, params object[] data)
	{
		Dictionary<string, LuaFunction> dictionary;
		if (!ScrollItem.funcDic.TryGetValue(luaName, out dictionary))
		{
			dictionary = new Dictionary<string, LuaFunction>();
			ScrollItem.funcDic.Add(luaName, dictionary);
		}
		LuaFunction luaFunction;
		if (dictionary.TryGetValue(funcName, out luaFunction))
		{
			luaFunction.Call(data);
		}
		else
		{
			luaFunction = LuaManager.Instance.Lua.GetFunction(luaName + "." + funcName, false);
			// A function that is not found is not cached, so the lookup repeats on every call for
			// that name.
			if (luaFunction != null)
			{
				dictionary.Add(funcName, luaFunction);
				luaFunction.Call(data);
			}
		}
	}

	private static Dictionary<string, Dictionary<string, LuaFunction>> funcDic = new Dictionary<string, Dictionary<string, LuaFunction>>();
}
