/*
 * Static helpers for Lua scripts, mostly one-line forwards to the resource, language, message,
 * sound, particle and database managers, or direct setters on Unity and NGUI objects. Init caches
 * the Lua function LuaMain.Update, and LuaUpdate invokes it on each call. Colour setters take
 * channels on a 0–255 scale and divide by 255. CheckUrl rewrites [url] markup into NGUI link
 * markup. A few helpers reset a database field, send a message and return whatever the field holds
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;

public static class LuaUtils
{
    /**
     * @function 帧循环调用 
     */

    private static LuaInterface.LuaFunction updateFunction;

    public static void Init()
    {
        // LuaManager.Init calls this after the game scripts have run; until then updateFunction is
        // null and LuaUpdate does nothing.
        updateFunction = LuaManager.Instance.Lua.GetFunction("LuaMain.Update", true);
    }

    public static void LuaUpdate()
    {
        if(updateFunction != null)
        {
            updateFunction.Call();
        }
    }

    /**
     * @function 加载资源 
     */
    public static void Load(string id, LoadManager.LoadCallBack callBack)
    {
        LoadManager.Instance.Load(id, callBack, string.Empty);
    }

    /**
    * @function GetResource 
    */
    public static object GetResource(string package, string id)
    {
        return ResourceManager.Instance.GetResource(package, id);
    }

    public static GameObject GetResourceGO(string package, string id) 
    {
        return ResourceManager.Instance.GetResourceGO(package, id);
    }

    public static UnityEngine.Object GetABResource(string package, string id)
    {
        return ResourceManager.Instance.GetABResource(package, id);
    }

    public static bool HasResource(string id) 
    {
        return ResourceManager.Instance.HasResource(id);
    }

    public static UIAtlas GetAtlas(string package, string id)
    {
        return ResourceManager.Instance.GetAtlas(package, id);
    }

    public static void SetUITexture(string package, string id, UITexture uiTexture, bool isSetDefult)
    {
        TextureLoadManager.Instance.GetTexture(package, id, uiTexture, isSetDefult);
    }

    /**
     * @function GetLanguage
     * @param id
     */
    public static string GetLanguage(string id)
    {
        return LanguageManager.Instance.GetLanguage(id);
    }

    public static string GetCurLanguageCode()
    {
        return LanguageManager.Instance.GetCurLanguageCode();
    }

    /**
     * @function Message
     */
    public static void AddMessage(int cmd, IMessage msg)
    {
        Message.Instance.Add(cmd, msg);
    }

    public static void RemoveMessage(int cmd, IMessage msg)
    {
        Message.Instance.Remove(cmd, msg);
    }

    public static void SendMessage(int cmd, params object[] data)
    {
        Message.Instance.Send(cmd, data);
    }

    /**
    * @function GetComponent
    */
    public static GameObject GetChildGO(Transform transform, string name)
    {
        // name may be a slash-separated path to a deeper descendant, as Transform.Find accepts.
        return transform.Find(name).gameObject;
    }

    public static Transform GetChildTF(Transform transform, string name)
    {
        return transform.Find(name);
    }

    public static Component GetComponent(Transform transform, string name, string typeName)
    {
        // A null or empty name looks the component up on transform itself instead of on a child.
        if(string.IsNullOrEmpty(name))
        {
            return transform.GetComponent(typeName);
        }
        return transform.Find(name).GetComponent(typeName);
    }

    public static int GetInstanceID(GameObject obj)
    {
        return obj.GetInstanceID();
    }

    public static int GetComponentID(GameObject obj, string type)
    {
        // Tests obj first, then each parent in turn, and returns the instance ID of the first one
        // carrying the component; on reaching an ancestor named "UI Root" it returns 0, and that
        // ancestor is never tested for the component.
        while(true)
        {
            if(obj.GetComponent(type) != null)
            {
                return obj.GetInstanceID();
            }
            else
            {
                obj = obj.transform.parent.gameObject;
                if(obj.name.Equals("UI Root"))
                {
                    return 0;
                }
            }
        }
    }

    /**
    * @function transform
    */
    public static void SetLocalPosTF(Transform transform, float x, float y, float z)
    {
        // A null transform is ignored; SetRotationTF, SetScaleTF, SetPosTF and the tween from/to
        // setters use the same check.
        if(transform != null)
        {
        Vector3 v = new Vector3();
		v.x = x;
		v.y = y;
		v.z = z;
		transform.localPosition = v;
        }
    }

    /**
     *@function TwenerSytle
     */

    public static void SetTweenerStyle(UITweener tweener, int style)
    {
        // The int is cast straight to UITweener.Style with no range check, so it must match the
        // enum's numeric values.
        tweener.style = (UITweener.Style)style;
    }

    public static void SetTweenRotationXY(TweenRotation tr, float fromX, float fromY, float fromZ, float toX, float toY, float toZ)
    {
        if(tr != null)
        {
        tr.from = new Vector3(fromX, fromY, fromZ);
        tr.to = new Vector3(toX, toY, toZ);
        }
    }

    public static void SetTweenPositionXY(TweenPosition tp, float fromX, float fromY, float fromZ, float toX, float toY, float toZ)
    {
        if(tp != null)
        {
        tp.from = new Vector3(fromX, fromY, fromZ);
        tp.to = new Vector3(toX, toY, toZ);
        }
    }

    public static void SetTweenScaleXY(TweenScale ts, float fromX, float fromY, float fromZ, float toX, float toY, float toZ)
    {
        if(ts != null)
        {
        ts.from = new Vector3(fromX, fromY, fromZ);
        ts.to = new Vector3(toX, toY, toZ);
        }
    }

    public static void SetTweenAlpha(TweenAlpha ta, float from, float to) 
    {
            if (ta != null)
            {
                ta.from = from;
                ta.to = to;
            }
    }

    public static void SetCompentEnable(MonoBehaviour monoBehaviour, bool enable)
    {
        monoBehaviour.enabled = enable;
    }

    public static void SetRotationTF(Transform transform, float x, float y, float z)
    {
        if(transform != null)
        {
            // Angles are in degrees and Quaternion.Euler applies them about z, then x, then y.
            transform.localRotation = Quaternion.Euler(x, y, z);
            
        }
    }

    public static void SetScaleTF(Transform transform, float x, float y, float z)
    {
        if(transform != null)
        {
        Vector3 scale = new Vector3();
        scale.x = x;
        scale.y = y;
        scale.z = z;
        transform.localScale = scale;
		}
    }

    public static void SetLocalPosGO(GameObject obj, float x, float y, float z)
    {
        if(obj != null)
        {
            // Also activates obj if it is inactive itself; an inactive parent still keeps it
            // hidden.
            SetLocalPosTF(obj.transform, x, y, z);
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
        }
    }
    public static void SetPosTF(Transform transform, float x, float y, float z)
    {
        if (transform != null)
        {
            Vector3 scale = new Vector3();
            scale.x = x;
            scale.y = y;
            scale.z = z;
            // Sets the world position, unlike SetLocalPosTF, which sets the position relative to
            // the parent.
            transform.position = scale;
        }
    }

    public static void SetPosGO(GameObject obj, float x, float y, float z)
    {
        if (obj != null)
        {
            SetPosTF(obj.transform, x, y, z);
            if (!obj.activeSelf)
            {
                obj.SetActive(true);
            }
        }
    }

    public static Vector3 TransformPoint(Transform container, float x, float y, float z)
    {
        // Converts coordinates local to container into world space; InverseTransformPoint below
        // does the reverse.
        return container.TransformPoint(x, y, z);
    }

    public static Vector3 InverseTransformPoint(Transform container, float x, float y, float z)
    {
        return container.InverseTransformPoint(x, y, z);
    }

    /*
     * @UI
     */

    /**
     * @function widget
     */
    public static void SetWidgetSize(UIWidget widget, int x, int y)
    {
        widget.width = x;
        widget.height = y;
    }

    public static void SetWidgetPivotCenter(UIWidget widget)
    {
        widget.pivot = UIWidget.Pivot.Center;
    }

    public static void SetWidgetGrey(UIWidget widget, bool isGrey)
    {
        if (isGrey)
        {
            // Grey is shown as a black tint (0,0,0,1) and normal as white (1,1,1,1), so any
            // earlier tint is replaced either way.
            widget.color = new Color(0 / 255f, 0 / 255f, 0 / 255f, 255 / 255f);
        }
        else
        {
            widget.color = new Color(255 / 255f, 255 / 255f, 255 / 255f, 255 / 255f);
        }
    }
	
    public static void SetWidgetAlphaColor(UIWidget widget, float r, float g, float b, float a) 
    {
            // Channels run 0–255; for example r = 128 gives 128/255 ≈ 0.502, and a = 255 gives
            // full opacity.
            widget.color = new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
    public static void SetSpriteColor(UISprite sprite, float r, float g, float b)
    {
        // This Color constructor sets alpha to 1, so any transparency on the sprite is lost.
        sprite.color = new Color(r / 255f, g / 255f, b / 255f);
    }

    public static void SetLabelColor(UILabel label, float r, float g, float b) 
    {
        label.color = new Color(r/255f, g/255f, b/255f);
    }

    public static void SetLabelGradientColor(UILabel label, bool isTop, float r, float g, float b)
    {
        if (isTop)
        {
            // isTop picks which end of the label's gradient gets the colour; the other end keeps
            // its value.
            label.gradientTop = new Color(r / 255f, g / 255f, b / 255f);
        }
        else
        {
            label.gradientBottom = new Color(r / 255f, g / 255f, b / 255f);
        }
    }

    public static void SetLabelEffectColor(UILabel label, float r, float g, float b)
    {
        label.effectColor = new Color(r / 255f, g / 255f, b / 255f);
    }

    public static void SetPanelWidth(UIPanel panel, float width) 
    {
        Vector4 v4 = panel.baseClipRegion;
        // Keeps the clip centre and height from baseClipRegion and replaces only the width.
        panel.SetRect(v4.x, v4.y, width, v4.w);
    }

    public static void ScrollMoveRelative(UIScrollView scrollView, float delta)
    {
        if(scrollView != null)
        {
            Vector3 v3 = new Vector3();
            // A view that can move horizontally always scrolls on x, even if it can also move
            // vertically; otherwise delta goes to y.
            if (scrollView.canMoveHorizontally)
            {
                v3.x = delta;
            }
            else
            {
                v3.y = delta;
            }
            scrollView.MoveRelative(v3);
        }
    }

    public static void SetSpriteName(UISprite sprite, string atlas, string name)
    {
        if (!string.IsNullOrEmpty(atlas))
        {
            // An atlas name ending in Grey loads from the package named without it, e.g.
            // "HeroGrey" gives package "Hero", id "HeroGrey" and a black tint. Other names use the
            // same string for both and reset the tint to white. Replace removes every occurrence
            // of Grey, not just the ending.
            string altasName = atlas.EndsWith("Grey") ? atlas.Replace("Grey", "") : atlas;
            sprite.atlas = ResourceManager.Instance.GetAtlas(altasName, atlas);
            SetWidgetGrey(sprite, atlas.EndsWith("Grey"));
        }
        // A null or empty atlas leaves the current atlas and colour unchanged; only the sprite
        // name changes.
        sprite.spriteName = name;
    }

    /**
     * @fucntion event
     */
    public static void AddClick(GameObject obj, UIEventListener.VoidDelegate func)
    {
        // UIEventListener.Get returns the listener on obj, adding one if none exists; each Add
        // helper replaces the one delegate it sets rather than adding another.
        UIEventListener.Get(obj).onClick = func;
    }

    public static void AddParamClick(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamClick = func;
        // Every Param helper writes the same parameter field, so the last one called on an object
        // decides the argument all its param handlers receive.
        listner.parameter = param;
    }

    public static void AddParamDoubleClick(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamDoubleClick = func;
        listner.parameter = param;
    }

    public static void AddPress(GameObject obj, UIEventListener.BoolDelegate func)
    {
        UIEventListener.Get(obj).onPress = func;
    }

    public static void AddParamDrag(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamDrag = func;
        listner.parameter = param;
    }

    public static void AddParamPress(GameObject obj, UIEventListener.BoolParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamPress = func;
        listner.parameter = param;
    }

    public static void AddDragStart(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamDragStart = func;
        listner.parameter = param;
    }

    public static void AddDragOut(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamDragOut = func;
        listner.parameter = param;
    }

    public static void AddDragEnd(GameObject obj, UIEventListener.ParamDelegate func, object param)
    {
        UIEventListener listner = UIEventListener.Get(obj);
        listner.onParamDragEnd = func;
        listner.parameter = param;
    }

    public static void InputChange(UIInput input, EventDelegate.Callback func)
    {
        // Clearing first leaves at most one callback, and passing null just removes the existing
        // ones.
        input.onChange.Clear();
        if (func != null)
        {
            EventDelegate.Add(input.onChange, func);
        }
    }

    public static void SliderChange(UISlider slider, EventDelegate.Callback func)
    {
        slider.onChange.Clear();
        if (func != null)
        {
            EventDelegate.Add(slider.onChange, func);
        }
    }

    public static void InputSubmit(UIInput input, EventDelegate.Callback func)
    {
        input.onSubmit.Clear();
        if(func != null)
        {
        EventDelegate.Add(input.onSubmit, func);
		}
    }

    /**
    * @function UIGridSort
    */
    public static void GridSort(UIGrid grid, object func)
    {
        // func must be a Comparison<Transform> or the cast throws InvalidCastException; null
        // clears the custom sort.
        grid.onCustomSort = (System.Comparison<Transform>)func;
    }

    /**
    * @function mapselect
    */
    public static void SetMapSelectGrid(int x, int y)
    {
        DatabaseManager.MapDatabase.mapOperationUIPointX = x;
        DatabaseManager.MapDatabase.mapOperationUIPointY = y;
    }


    public static void SetBoxCollider(BoxCollider collider,float sx, float sy, float sz, float cx, float cy, float cz)
    {
        // Vector3 is a struct, so reusing v3 for the centre does not change the size already
        // assigned.
        Vector3 v3 = new Vector3();
        v3.x = sx;
        v3.y = sy;
        v3.z = sz;
        collider.size = v3;
        v3.x = cx;
        v3.y = cy;
        v3.z = cz;
        collider.center = v3;
    }

    /**
     * @function 富文本
     */
    public static string CheckUrl(string message)
    {
        // The result always starts with [000000], so text outside links is coloured black.
        StringBuilder sb = new StringBuilder();
        //url的跳转
        sb.Append("[000000]");

        while (true)
        {
            // Example: "see [url]abc[/url] now" gives a = 4 and b = 12. "see " is copied, the
            // segment "[url]abc" becomes "abc", and the link markup is appended. The two Substring
            // calls then drop everything through the 6-character closing tag, leaving " now" for
            // the next pass. A start tag with no later closing tag ends the loop, and the rest is
            // copied as plain text.
            int a = message.IndexOf("[url]");
            int b = message.IndexOf("[/url]", Math.Max(a, 0));
            if (a >= 0 && b >= 0)
            {
                if (a > 0)
                {
                    sb.Append(message.Substring(0, a));
                }
                string url = message.Substring(a, b - a);
                url = url.Replace("[url]", string.Empty);
                // Each link shows its text underlined in colour 0033FF, with jumpUrl: prefixed to
                // the link target; [-] restores the previous colour.
                sb.Append("[url=jumpUrl:" + url + "][u][0033FF]");
                sb.Append(url);
                sb.Append("[-][/u][/url]");
                message = message.Substring(b);
                message = message.Substring(6);
            }
            else
            {
                sb.Append(message);
                break;
            }
        }
        return sb.ToString();
    }

    public static string GetUrlData(UILabel label)
    {
        // Uses the point of the most recent UICamera raycast hit, so the result depends on where
        // the last touch or click landed on label.
        return label.GetUrlAtPosition(UICamera.lastHit.point);
    }

    public static void Jump(int jumpType, params object[] data)
    {
        // jumpType is cast to JumpType with no range check, as propertyType is cast to eProperty
        // below.
        JumpManager.Instance.Jump((JumpType)jumpType, data);
    }

    public static void AddPropertyLabel(int propertyType, UILabel label)
    {
        PropertyLabelManager.Instance.Add((eProperty)propertyType, label);
    }

    public static bool IsWordLegal(string str)
    {
        return WordFilterManager.Instance.IsLegal(str);
    }

    public static void StopSound(int id) 
    {
        SoundManager.Instance.Stop(id);
    }

    public static void PlaySound(int id, SoundManager.SoundCallBack callBack = null)
    {
        SoundManager.Instance.PlaySound(id, false, callBack);
    }

    public static void PlayDucking(int id)
    {
        SoundManager.Instance.PlayDucking(id, null);
    }

    public static void IsMusic(bool isPlay)
    {
        SoundManager.Instance.IsMusic = isPlay;
        // After the music flag changes, the player database rechecks the scene's music.
        DatabaseManager.PlayerDatabase.CheckSceneMusic();
    }

    public static void IsSound(bool isPlay)
    {
        SoundManager.Instance.IsSound = isPlay;
    }

    public static ParticleEntity AddParticle(string package, string id, float time, Transform parent, bool isDestroy, bool isUI)
    {
        // Same as AddParticleWithQueue with a queue of 0.
        return ParticleManager.Instance.Add(package, id, time, parent, isDestroy, isUI, null, 0);
    }

    public static ParticleEntity AddParticleWithQueue(string package, string id, float time, Transform parent, bool isDestroy, bool isUI,int queue)
    {
        return ParticleManager.Instance.Add(package, id, time, parent, isDestroy, isUI,null,queue);
    }

    public static int GetWidgetRenderQueue(GameObject obj)
    {
        var w = obj.GetComponent<UIWidget>();
        // Unity's bool conversion is false for a missing or destroyed component, which gives -1.
        if (w)
        {
            return w.drawCall.renderQueue;
        }
        return -1;
    }
    
    public static void RemoveParticle(ParticleEntity entity)
    {
        ParticleManager.Instance.Remove(entity);
    }

    public static bool CompareToString(string s1, string s2)
    {
        // True only when s1 sorts strictly after s2 under string.CompareTo, which is
        // culture-sensitive; equal strings give false.
        return s1.CompareTo(s2) > 0;
    }
	
    [NoToLua]
    public static object[] CallFunction(string name, string func, params object[] data)
    {
        // Looks up name.func, e.g. "Bag" and "Open" give "Bag.Open". The reference is disposed
        // after each call, and a missing function returns null instead of results.
        LuaInterface.LuaFunction init = LuaManager.Instance.Lua.GetFunction(name + "." + func, true);
        if (init != null)
        {
            object[] data2 = init.Call(data);
            init.Dispose();
            init = null;
            return data2;
        }
        return null;
    }

    public static void PlayerPrefsSetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

	// 空字符串返回
    public static string PlayerPrefsGetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void PlayerPrefsDelete(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public static int PlayerPrefsGetInt(string key)
    {
        // Returns 0 when the key is missing.
        return PlayerPrefs.GetInt(key);
    }

    public static void PlayerPrefsSetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetKeyboardHeight()
    {
        int value = 0;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Example: a keyboard 540 high on a 1080 screen gives rate 0.5; with deviceHeight 750
            // that is 375, then minus ceil(0.5 × 108) = 54 gives 321. The subtraction also applies
            // when the keyboard is hidden.
            float rate = TouchScreenKeyboard.area.height / Screen.height;
            value = Mathf.CeilToInt(rate * Global.deviceHeight);
            value = TouchScreenKeyboard.visible ? value : 0;

            value -= Mathf.CeilToInt(rate * 108f);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // keyboardHeight is read right after the native call, so the result is whatever
            // ExtendManager holds at that moment.
            ExtendManager.Instance.Call("GetKeyboardHeight");
            value = ExtendManager.Instance.keyboardHeight;
            value = TouchScreenKeyboard.visible ? value : 0;
        }

        // Other platforms, including the editor, return 0.
        return value;
    }

    /// <summary>
    /// 设置联盟旗子
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="flagIdx"></param>
    public static void SetAllianceFlag(GameObject gameObject, int flagIdx)
    {
        FlagWave flagWave = gameObject.GetComponentInChildren<FlagWave>();
        if (flagWave != null)
        {
            // For example, flagIdx 3 loads Tex_AllianceFlag3; if neither the object nor its
            // children has a FlagWave, nothing changes.
            flagWave.SetFlag(ResourceManager.Instance.GetABResource("MapAllianceFlagTex", string.Format("Tex_AllianceFlag{0}", flagIdx)) as Texture2D);
        }
    }

    /// <summary>
    /// 设置城旗子
    /// </summary>
    /// <param name="gameObject"></param>
    public static void AddAllianceBaseFlag(GameObject gameObject)
    {
        List<Transform> attrs = new List<Transform>();
        int count = gameObject.transform.childCount;
        // Starts at index 1, so the first child is never checked even if its name contains Flag.
        for (int i = 1; i < count; i++)
        {
            Transform child = gameObject.transform.GetChild(i);
            if(child.name.Contains("Flag"))
                attrs.Add(child);
        }

        // Puts the loaded flag and all its descendants on the base object's layer and turns on
        // UnitObjRender when present; the null check covers a null entity.
        Action<PrefabEntity> OnNameLoadedCallBack = (data) =>
        {
            if (data != null && data.gameObject != null)
            {
                var trans = data.gameObject.GetComponentsInChildren<Transform>();
                foreach (var tf in trans)
                {
                    tf.gameObject.layer = gameObject.layer;
                }
                if (data.gameObject.GetComponent<UnitObjRender>() != null)
                    data.gameObject.GetComponent<UnitObjRender>().SetRender(true);
            }
        };

        if (attrs.Count > 0)
        {
            List<PrefabEntity> tData = new List<PrefabEntity>();
            foreach(Transform tf in attrs)
            {
                // Only flag slots with no children get a MapCastleFlag prefab; the callback is
                // passed to Add and also invoked directly on the returned entity.
                if(tf.childCount == 0)
                {
                    PrefabEntity pd = PrefabManager.Instance.Add("MapCastleFlag", "MapCastleFlag", tf, OnNameLoadedCallBack);
                    tData.Add(pd);
                    OnNameLoadedCallBack(pd);
                }
            }
        }
    }

    //设置排布
    public static bool AddRowFormation(int width, int heigh, int row)
    {
        // The flag is reset before sending, so the result is false unless it is set to true during
        // Send.
        DatabaseManager.BattleDatabase.isEmbattleShowRowUsable = false;
        Message.Instance.Send(MsgCMD.SetEmbattleRow, width, heigh, row);
        return DatabaseManager.BattleDatabase.isEmbattleShowRowUsable;
    }
    //通过随机获得兵
    public static int AddOneRadomArmy(bool isShowTip, int dataType, int configId, int formationId, int count, int level, int color, object temps)
    {
        DatabaseManager.BattleDatabase.embattleShowRandomPv = -1;
        // dataType passes through byte, so values wrap: 258 becomes 2 before the cast to
        // eUnitType. The result stays -1 unless it is set during Send.
        Message.Instance.Send(MsgCMD.AddRandomEmbattleData, isShowTip, (eUnitType)(byte)dataType, configId, formationId, count, level, color, temps);
        return DatabaseManager.BattleDatabase.embattleShowRandomPv;
    }

    //通过配置获得兵的排列方式
    public static FormationConfig GetFormationConfig(int formation)
    {
        return BattleConfigStore.Instance.GetFormationConfig(formation);
    }

    //判断该位置是否被其他盟友采集
    public static bool IsCollectAllianceRes(int posX, int posY)
    {
        return DatabaseManager.MarchDatabase.IsCollectAllianceRes(posX, posY);
    }

    public static bool IsHaveMarchAllianceBanckQueue()
    {
        return DatabaseManager.MarchDatabase.IsHaveMarchAllianceBanckQueue();
    }

    public static void OpenUrl(string url)
    {
        ExtendManager.Instance.OpenUrl(url);
    }

    public static void TrackCoustomEvent(string name)
    {
        // Does nothing when Global.isUseSdk is false.
        if (Global.isUseSdk)
            PlatformManager.platfrom.TrackCoustomEvent(name);
    }

    /// <summary>
    /// 获取不带颜色信息的字符串
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string GetNoSymbolString(string str)
    {
        // Removes NGUI markup such as colour tags, leaving only the visible text.
        return NGUIText.StripSymbols(str);
    }

    public static void SetTweenFinishedCallBack(UITweener tween,EventDelegate.Callback call)
    {
        if(tween != null)
        {
            // EventDelegate.Set replaces any existing finish callbacks rather than adding one.
            EventDelegate.Set(tween.onFinished, call);
        }
    }

    /// <summary>
    /// 获取服务器数量
    /// </summary>
    /// <returns></returns>
    public static int GetServersCount()
    {
        // Integer division: with equal device and design heights, (0 + 744) / 100 + 1 = 8; a
        // device 56 units taller gives 800 / 100 + 1 = 9.
        int buffer = Global.deviceHeight - Global.designHeight;
        return (buffer + 744) / 100 + 1;
    }

    public static bool IsUnityEditor()
    {
        // Returns false on every call.
        return false;
    }
}
