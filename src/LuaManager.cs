/*
 * Owns one Lua state for the game. The constructor creates it, opens the native libraries and
 * binds C# types. Init then starts it and runs script text from asset bundles: first every
 * protocol script from ProtoLua, with a listed subset run ahead of the rest, then LuaMain and the
 * scripts named by LuaMain.GameLuas from GameLua. Last, it hands over to LuaUtils. Other code
 * reaches the state through the static Instance and its Lua property. RelaodInstance disposes the
 * state and builds a new one that has not been started and needs Init again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class LuaManager  {


    /// <summary>
    /// Null after Dispose, so the Lua property also returns null from then on.
    /// </summary>
    LuaInterface.LuaState lua;
    /// <summary>
    /// Built when the class is first used, so the Lua state and bindings exist before Init is ever
    /// called.
    /// </summary>
    public static LuaManager Instance = new LuaManager();

    /// <summary>
    /// Protocol scripts that InitProtoLua runs before all others, in this list's order; its second
    /// pass skips these names so none runs twice.
    /// </summary>
    private List<string> aheadLoadPbNameList;


    public LuaManager()
    {
        aheadLoadPbNameList = new List<string>();
        aheadLoadPbNameList.Add("battle_common_pb");
        aheadLoadPbNameList.Add("common_pb");
        aheadLoadPbNameList.Add("map_pb");
        aheadLoadPbNameList.Add("battle_pb");
        aheadLoadPbNameList.Add("war_common");
        aheadLoadPbNameList.Add("report_pb");
        lua = new LuaInterface.LuaState();
        this.OpenLibs();
        // Empties the Lua stack after the libraries are opened and before the C# bindings are
        // registered.
        lua.LuaSetTop(0);
		LuaBinder.Bind(lua);
    }

    public static void RelaodInstance()
    {
        // The replacement is neither started nor loaded with scripts until Init runs on it, and
        // LuaProto keeps its cached references to the disposed state until ResetLuaHandlerFun is
        // called.
        Instance.Dispose();
        Instance = new LuaManager();
    }

    void OpenLibs() {
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_pb);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_sproto_core);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_protobuf_c);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_lpeg);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_cjson);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_cjson_safe);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_bit);
        lua.OpenLibs(LuaInterface.LuaDLL.luaopen_socket_core);
    }

    public void Init() 
	{
        try
        {
            // Without the ToLua bundle nothing starts and nothing is logged; an exception in any
            // step below is caught, only its message is logged, and the remaining steps are
            // skipped.
            AssetBundle lua = ResourceManager.Instance.GetResource<AssetBundle>("ToLua");
            if (lua != null)
            {
                LuaInterface.LuaFileUtils.Instance.AddSearchBundle("ToLua", lua);
                // Start comes after the ToLua bundle joins the search path and before any script
                // text is executed.
                this.lua.Start();

                InitProtoLua();
                InitGameLua();

                // LuaUtils.Init looks up LuaMain.Update, so it has to follow InitGameLua, which
                // runs LuaMain and its listed scripts.
                LuaUtils.Init();
                
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
		
	}


    private void InitProtoLua()
    {
        AssetBundle ab = ResourceManager.Instance.GetResource<AssetBundle>("ProtoLua");
        if(ab != null)
        {
            TextAsset asset = null;
            TextAsset[] assets = ab.LoadAllAssets<TextAsset>();
            int len = assets.Length;
            //提前加载部分pb
            foreach(string name in aheadLoadPbNameList)
            {
                foreach(TextAsset at in assets)
                {
                    // Only the first asset with a matching name runs; a listed name with no asset
                    // in the bundle is skipped silently.
                    if(at.name == name)
                    {
                        lua.DoString(at.text, "LuaState.DoString");
                        break;
                    }
                }
            }
            //全部
            for(int i = 0; i < len; ++ i)
            {
                asset = assets[i];
                if(!aheadLoadPbNameList.Contains(asset.name))
                {
                    lua.DoString(asset.text, "LuaState.DoString");
                }
                // Every asset is unloaded here, including the listed ones already run in the first
                // pass; after that the whole ProtoLua resource is removed.
                Resources.UnloadAsset(asset);
            }
            ResourceManager.Instance.RemoveResource("ProtoLua", true);
        }
    }

    private void InitGameLua()
    {
        AssetBundle ab = ResourceManager.Instance.GetResource<AssetBundle>("GameLua");
        if (ab != null)
        {
            LuaInterface.LuaFileUtils.Instance.AddSearchBundle("GameLua", ab);
            // LuaMain has to run first, because the list of further scripts comes from calling its
            // GameLuas function.
            TextAsset asset = ab.LoadAsset<TextAsset>("LuaMain");
            if(asset != null)
            {
                lua.DoString(asset.text, "LuaState.DoString");
                Resources.UnloadAsset(asset);

                LuaInterface.LuaFunction list = lua.GetFunction("LuaMain.GameLuas", true);
                if(list != null)
                {
                    object[] names = list.Call();
                    int len = names.Length;
                    for (int i = 0; i < len; ++i)
                    {
                        // Each returned value is cast straight to string, and a name with no asset
                        // in the bundle is skipped.
                        asset = ab.LoadAsset<TextAsset>((string)names[i]);
                        if (asset != null)
                        {
                            lua.DoString(asset.text, "LuaState.DoString");
                            Resources.UnloadAsset(asset);
                        }
                    }
                    list.Dispose();
                    list = null;
                }
            }
        }
    }

    void InitLuaEditor() 
	{
        // Loose files are read instead of bundles while this runs, and bundle mode is switched
        // back on at the end.
        LuaInterface.LuaFileUtils.Instance.beZip = false;
		FileUtils.AddLuaSearchFile(this);

        string tmpStr = Application.dataPath + "/Scripts/LuaPB";
        // Every .lua file under dataPath/Scripts/LuaPB runs first, then LuaMain and each file its
        // GameLuas function lists, the same order Init uses for bundles.
        List<FileInfo> list = FileUtils.GetFiles(new DirectoryInfo(tmpStr), ".lua", string.Empty);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Extension.Equals(".lua"))
            {
               
                lua.DoFile(list[i].FullName);
            }
        }


        lua.DoFile("LuaMain");
        LuaInterface.LuaFunction luamain = lua.GetFunction("LuaMain.GameLuas", true);
        if(luamain != null)
        {
            object[] luas = luamain.Call();
            int len = luas.Length;
            for(int i = 0; i < len; ++ i)
            {
                lua.DoFile(luas[i] as string);
            }
            luamain.Dispose();
            luamain = null;
        }
		
        LuaInterface.LuaFileUtils.Instance.beZip = true;
	}

    public LuaInterface.LuaState Lua
    {
        get { return lua; }
    }

    public void Dispose()
    {
        // The field is cleared after disposal, so a second call does nothing.
        if (lua != null)
        {
            lua.Dispose();
            lua = null;
        }
    }
	
}
