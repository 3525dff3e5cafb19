/*
 * Binds a UI GameObject to Lua functions named luaName.funcName and forwards the view's lifecycle
 * and messages to them, such as Init, Show, Hide, Back, RecvMsg and Dispose. The constructor sets
 * anchor offsets, then calls Init with the transform and this view, then Adaptive. Each Lua call
 * goes through CallFunc, which caches the functions it finds; a function the Lua side lacks is
 * skipped.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class LuaView : IMessage
{
    private string luaName;

    private UILayer layer;

    private bool isFull;

    private GameObject mGameObject;

    private LuaState lua;

    private Dictionary<string, LuaFunction> funcDic;

    /// <summary>
    /// While true, the next Show first calls LanguageText and clears it, so text setup happens at
    /// first display rather than at construction.
    /// </summary>
    public bool isLanguageText = true;

    [NoToLua]
    public LuaView(string luaName, UILayer layer, bool isFull, GameObject obj)
    {
        this.luaName = luaName;
        this.layer = layer;
        this.isFull = isFull;
        mGameObject = obj;
        PixelOffest(obj.transform);
        lua = LuaManager.Instance.Lua;
        funcDic = new Dictionary<string, LuaFunction>();
        CallFunc("Init", mGameObject.transform, this);
        CallFunc("Adaptive");
    }

    [NoToLua]
    public void Show(params object[] data)
    {
        if (mGameObject != null)
        {
            if (isLanguageText)
            {
                isLanguageText = false;
                CallFunc("LanguageText");
            }
            mGameObject.SetActive(true);
            CallFunc("Show", data);
        }
    }

    [NoToLua]
    public void Hide()
    {
        if (mGameObject != null)
        {
            // Lua's Hide runs while the object is still active.
            CallFunc("Hide");
            mGameObject.SetActive(false);
        }
    }

    [NoToLua]
    public void Back()
    {
        CallFunc("Back");
    }

    [NoToLua]
    public void Dispose()
    {
        // Lua's Dispose runs first, since CallFunc needs funcDic and lua; once both are cleared
        // the view must get no further calls.
        CallFunc("Dispose");
        if (funcDic != null)
        {
            foreach (LuaFunction func in funcDic.Values)
            {
                func.Dispose();
            }
            funcDic.Clear();
            funcDic = null;
        }
        lua = null;
        if (mGameObject != null)
        {
            Object.DestroyImmediate(mGameObject, true);
            mGameObject = null;
        }
    }

    [NoToLua]
    public void RecvMsg(int cmd, params object[] data)
    {
        CallFunc("RecvMsg", cmd, data);
    }

    [NoToLua]
    public UILayer Layer
    {
        get { return layer; }
    }

    [NoToLua]
    public bool IsFull
    {
        get { return isFull; }
    }

    public string LuaName
    {
        get { return luaName; }
    }

    [NoToLua]
    public void ScrollCallBack()
    {
        CallFunc("MoveCallBack");
    }

    private void CallFunc(string funcName, params object[] data)
    {
        LuaFunction func;
        if (funcDic.TryGetValue(funcName, out func))
        {
            func.Call(data);
            return;
        }
        // For luaName BagView and funcName Show the lookup is BagView.Show; a missing function is
        // not cached, so it is looked up again on each call.
        func = lua.GetFunction(luaName + "." + funcName, false);
        if (func != null)
        {
            funcDic.Add(funcName,func);
            func.Call(data);
        }
    }

    [NoToLua]
    private void PixelOffest(Transform t)
    {
        Transform topTransform = t.Find("Top");
        if (topTransform != null)
        {
            UIAnchor uiAnchor = topTransform.GetComponent<UIAnchor>();
            if (uiAnchor != null)
            {
                uiAnchor.pixelOffset =Global.GetPixelOffestByName(luaName, layer);
            }
        }
        
        Transform bottomTransform=t.Find("Bottom");
        if (bottomTransform!=null)
        {
            UIAnchor uiAnchor = bottomTransform.GetComponent<UIAnchor>();
            if (uiAnchor!=null)
            {
                uiAnchor.pixelOffset = Global.pixelOffestBottom;
            }
        }
    }

    public int GetViewHeight()
    {
        return Global.GetViewHeightByName(luaName, layer);
    }
}
