/*
 * Single instance that owns the UI root, its two cameras and one panel per UI layer, and tracks
 * every opened screen. Screens are either C# View subclasses found by class name or Lua-backed
 * LuaView objects. Each kind is cached by name in its own dictionary, and both kinds share
 * showList, the names currently shown. Showing a screen on the Default layer hides other
 * non-Guide, non-Tip screens and pushes the previous screen onto linkList, which Back pops to
 * return to it. Show, Hide and HideOther also keep the shared resource bar and full-screen
 * notifications in step with what is shown.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.Reflection;
using LuaInterface;

public class UIManager {
	public static readonly UIManager Instance = new UIManager();
	
	/// <summary>
	/// Parent transform for each layer's panel, filled once in Init; layers absent here fall back
	/// to the UI root.
	/// </summary>
	private Dictionary<UILayer, Transform> layerPanelDic;
	private Dictionary<string, View> viewDic;
	private Dictionary<string, LuaView> luaViewDic;
	/// <summary>
	/// Transforms already reparented by AddChild, so each one is reset only once.
	/// </summary>
	private List<Transform> sceneDic;
	/// <summary>
	/// Names of shown screens in opening order, kept without duplicates; Back reads from its end.
	/// </summary>
	private List<string> showList;
	
	/// <summary>
	/// Back history of Default-layer screens, newest last, held to ten entries by ChechLinkListLen.
	/// </summary>
	private List<string> linkList;
	/// <summary>
	/// Current Default-layer screen; empty after it is hidden or while Back reopens one.
	/// </summary>
	private string nowView;
	
	private UIRoot uiRoot;
	private Transform uiRootTf;
	private static Camera PerspectCamera;
	public static Camera UICamera {get;private set;}
	public static GameObject PerspectCameraObj {get;private set;} //视角层摄像机

    [NoToLua]
    public UIManager() {
	    // Outside play mode nothing is built and every dictionary stays null.
	    if (!Application.isPlaying) {
		    return;
	    }
        layerPanelDic = new Dictionary<UILayer, Transform>();
		viewDic = new Dictionary<string, View>();
		luaViewDic = new Dictionary<string, LuaView>();
		sceneDic = new List<Transform>();
		showList = new List<string>();
		linkList = new List<string>(10);
		
		uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
		uiRootTf = uiRoot.transform;
		UICamera = uiRootTf.Find("Camera").GetComponent<Camera>();
		PerspectCameraObj = uiRootTf.Find("PerspectCamera").gameObject;
		PerspectCameraObj.SetActive (false);
        PerspectCamera = PerspectCameraObj.GetComponent<Camera>();
        UnityEngine.Object.DontDestroyOnLoad(uiRoot.gameObject);
        Init();
    }

	//视角相机转屏幕坐标
	public Vector3 GetPerspectCameraPos(float x,float y,float z){
		Vector3 VecOnWorld = new Vector3 (x, y, z);
		// The UI camera gives a screen point whose z is the distance from that camera, and
		// ScreenToWorldPoint then uses that z as the depth in front of the perspective camera.
		VecOnWorld = UIManager.UICamera.WorldToScreenPoint(VecOnWorld);  //屏幕坐标
		VecOnWorld =	UIManager.PerspectCamera.ScreenToWorldPoint(VecOnWorld); //视角相机坐标
		return VecOnWorld;
	}

	// 获取相对视角 相机rote
	public float GetPerspectCameraAngle(float x,float y,float z){
		Vector3 VecOnWorld = new Vector3 (x, y, z);
		// Result is in degrees from 0 to 180; it is 0 when the camera lies straight toward
		// negative z from the point.
		return Vector3.Angle(PerspectCamera.transform.position - VecOnWorld, Vector3.back);
	}

    //视角系数
    private float CalcScale(float scale) {
        // CalcScale(1) is 2.5, which Init uses as the baseline.
        return scale * 1.5f + Mathf.Sqrt(scale);
    }
    private void Init() {
	    //UI根据屏幕分辨率调整缩放
	    uiRoot.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;
	    uiRoot.manualWidth = Screen.width;
	    uiRoot.fitWidth = true;
	    uiRoot.fitHeight = false;
		GameObject go;
        UILayer layer;
		UIPanel layerPanel;

        //摄像机视野大小
        UICamera.orthographicSize = 640f/Screen.width;
       
        //视角系数
        float scale = Global.designHeight / (float)Global.designWidth;
        float  ratioScale = Screen.height / (float)Screen.width;
        float defaultScale = ratioScale/scale;
        // When the screen's height-to-width ratio matches the design, defaultScale is 1 and the
        // field of view stays 68. At 1.2, CalcScale gives about 2.895, and 68 × 2.895 / 2.5 is
        // about 78.7.
        PerspectCamera.fieldOfView = 68 * CalcScale(defaultScale)/CalcScale(1);

		//场景添加进UI树
        go = new GameObject();
        GameUtils.Reset(go.transform, uiRootTf);
        layerPanel = go.AddComponent<UIPanel>();
        layer = UILayer.MapUI;
        go.name = layer.ToString();
        layerPanel.depth = 5;
        layerPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        // MapUI gets depth 5 and render queue 2010, between the loop's first panel (2001) and its
        // second (2551).
        layerPanel.startingRenderQueue = 2000 + layerPanel.depth + 5;
        layerPanel.gameObject.layer = LayerMask.NameToLayer ("UI");
        layerPanelDic.Add(layer, layerPanel.transform);

		// Builds panels for enum values 0 to 5. Dictionary.Add throws if one of these casts equals
		// MapUI.
		for (int i = 0; i < 6; i++) {
			go = new GameObject();
			GameUtils.Reset(go.transform, uiRootTf);
			layerPanel = go.AddComponent<UIPanel> ();
			layer = (UILayer)i;
			go.name = layer.ToString ();
			layerPanel.depth = i * 50 + 1;
			layerPanel.renderQueue = UIPanel.RenderQueue.StartAt;
			// Depth steps by 50 and the queue by 550 per layer. For example, i = 5 gives depth 251
			// and queue 4751, so higher layers draw over lower ones.
			layerPanel.startingRenderQueue = 2000 + layerPanel.depth + 500 * i;
			layerPanel.gameObject.layer = LayerMask.NameToLayer ("UI");
			layerPanelDic.Add (layer, layerPanel.transform);
		}
    }

    public void LanguageChange() {
	    foreach (KeyValuePair<string, View> item in viewDic) {
	       // This only marks the views; each one refreshes its texts on its next show.
	       item.Value.isLanguageText = true; 
	    }
		foreach (var item in luaViewDic) {
			item.Value.isLanguageText = true; 
		}
    }

	[NoToLua]
    public void SetLayerData(UILayer layer, int layerMask, Quaternion rotation) {
        Transform parentTf;
        // Unknown layers are ignored.
        if (layerPanelDic.TryGetValue(layer, out parentTf)) {
            parentTf.gameObject.layer = layerMask;
            parentTf.localRotation = rotation;
        }
    }

	public void ShowLua(string name, UILayer layer = UILayer.Default, bool isFull = false, params object[] data) {
		LuaView view;
		// A missing prefab leaves view null, so nothing is cached or shown and the next call
		// retries the load.
		if (!luaViewDic.TryGetValue(name, out view)) {
			GameObject go = InstantiatePrefab(name, layer);
			if (go != null) {
				view = new LuaView(name, layer, isFull, go);
				luaViewDic.Add(name, view);
			}
		}

		if (view != null) {
			// Link tracking uses the layer argument, not the cached view's own layer.
			if (layer == UILayer.Default) {
				if (nowView != name) {
					// HideOther and SetViewLink must run before nowView changes, because
					// SetViewLink records the previous nowView as the back target.
					HideOther(name);
					SetViewLink(name);
					nowView = name;
				}
			}

			view.Show(data);
			
			// IndexOf keeps showList free of duplicates when an already shown screen is shown
			// again.
			if (showList.IndexOf(name) == -1) {
				showList.Add(name);
			}
			
			CheckFullScreen(view.IsFull, true);
		}

		// This block and the resource bar run even when the view could not be created.
		if (layer == UILayer.Default) {
			if (Global.NeedScreenFixed()) {
				ScreenFixed(UILayer.Pupop, name);
			}
		}
		ShowResBar(layer, name);
	}

    public void Show(string name, params object[] data) {
        View view;
        if (!viewDic.TryGetValue(name, out view)) {
            // The screen name must also be a class name that Type.GetType can resolve; otherwise
            // CreateView returns null and nothing happens.
            view = CreateView(Type.GetType(name), name);
        }
        if (view != null) {
	        if (view.layer == UILayer.Default) {
				if (nowView != name) {
					HideOther(name);
					SetViewLink(name);
					nowView = name;
				}

				if (Global.NeedScreenFixed()) {
					ScreenFixed(UILayer.Pupop, name);
				}
		    }

			view.Showing(data);
			
			if (showList.IndexOf(name) == -1) {
				showList.Add(name);
			}
			
			CheckFullScreen(view.isFull, true);
			ShowResBar(view.layer, name);
        }
    }
    
    public void Back() {
		// Seeding MainView gives Back a target when the history is empty.
		if (linkList.Count <= 0) {
			linkList.Add("MainView");
		}
		int i = showList.Count - 1;
		string name = showList[i];

		// Skips overlay screens on top so Back acts on the topmost real screen. If all are
		// overlays, i drops below zero and showList[0] is used.
		while (tipViews.Contains(name)) {
			i -= 1;
			if (i < 0) {
				break;
			}
			name = showList[i];
		}

		bool canHide = false;
	    UILayer viewlayer = UILayer.Default;
		View view;
		if (viewDic.TryGetValue(name, out view)) {
			canHide = true;
			viewlayer = view.layer;
		}
	    LuaView luaView;
	    if (!canHide && luaViewDic.TryGetValue(name, out luaView)) {
			canHide = true;
			viewlayer = luaView.Layer;
		}
	    // A name in neither cache stops here. A screen on any non-Default layer is simply hidden
	    // and Back ends.
	    if (canHide) {
		    if (viewlayer != UILayer.Default) {
				Hide(name);
		    }
	    } else {
			return;
		}

		if (viewlayer == UILayer.Default) { //功能界面
			if (linkList.Count > 0) {
				i = linkList.Count - 1;
				name = linkList[i];
				linkList.RemoveAt(i);
			
				// HideOther also hides the screen being left, since it is not the target.
				HideOther(name);
				// Clearing nowView makes Show or ShowLua treat the target as a new switch, and
				// SetViewLink then records nothing because an empty name is ignored.
				nowView = string.Empty;
				if (viewDic.TryGetValue(name, out view)) {
					Show(name);
					// The Back hook runs after the screen is shown again.
					view.Back();
				} else {
					if (luaViewDic.TryGetValue(name, out luaView)) {
						ShowLua(name, luaView.Layer, luaView.IsFull);
						luaView.Back();
					}
				}
			}

			for (int j = showList.Count-1; j == 0; j--) {
				if (showList[j] == name) {
                    break;
				}
				showList.RemoveAt(j);
			}
		}
    }

    public void Hide(string name) {
		View view;
		LuaView luaView = null;
	    UILayer layer = UILayer.None;
		if (viewDic.TryGetValue(name, out view)) {
			layer = view.layer;
			view.Hiding();
			// The full-screen notice is sent only if the screen was actually listed as shown.
			if (showList.Remove(name)) {
				CheckFullScreen(view.isFull, false);
			}

		} else if (luaViewDic.TryGetValue(name, out luaView)) {
			layer = luaView.Layer;
			luaView.Hide();
			if (showList.Remove(name)) {
				CheckFullScreen(luaView.IsFull, false);
			}
		}

		// A name that was not found keeps layer None and skips this.
		if (layer == UILayer.Default) { //功能界面
			if (nowView == name) {
				nowView = string.Empty;
			}
			RemoveFromLinkList(name);
		}
		// Hiding the bar itself comes back here and stops at HideResBar's guard.
		if (view != null) {
			HideResBar(view.layer, view.viewName);
		} else if (luaView != null) {
			HideResBar(luaView.Layer, luaView.LuaName);
		}
	}

    //隐藏显示的其他界面,除引导层
    [NoToLua]
    public void HideOther(string name) {
        View view;
	    LuaView luaView;
        // The index advances only when an entry is kept, because RemoveAt shifts the next entry
        // into i. Guide and Tip screens, and names found in neither cache, are kept.
        for (int i = 0; i < showList.Count; ) {
			string viewName = showList[i];
			if (viewName != name) {
				if (viewDic.TryGetValue(viewName, out view)) {
					if (view.layer != UILayer.Guide && view.layer != UILayer.Tip) {
						showList.RemoveAt(i);
						view.Hiding();
						CheckFullScreen(view.isFull, false);
						HideResBar(view.layer, view.viewName);
						continue;
					}
				} else if (luaViewDic.TryGetValue(viewName, out luaView) && luaView.Layer != UILayer.Guide && luaView.Layer != UILayer.Tip) {
					showList.RemoveAt(i);
					luaView.Hide();
					CheckFullScreen(luaView.IsFull, false);
					HideResBar(luaView.Layer, luaView.LuaName);
					continue;
				}
			}
			i++;
        }
    }

    //隐藏显示的所有界面
    [NoToLua]
    public void HideAll() {
        View view;
	    LuaView luaView;
	    string viewName;
		int count = showList.Count;
	    // Count is re-read each pass because HideResBar can hide MainResBarView and remove it from
	    // showList as well.
	    while (count > 0) {
		    viewName = showList[0];
			showList.RemoveAt(0);
			if (viewDic.TryGetValue(viewName, out view)) {
	            view.Hiding();
				CheckFullScreen(view.isFull, false);
				HideResBar(view.layer, view.viewName);
	        } else if (luaViewDic.TryGetValue(viewName, out luaView)) {
				luaView.Hide();
				CheckFullScreen(luaView.IsFull, false);
				HideResBar(luaView.Layer, luaView.LuaName);
			}
		    count = showList.Count;
	    }
		ScreenMask(false);
	}

    //销毁隐藏的界面
    public void DestroyAllHideView() {
	    // Keys are copied first because Destroy removes entries and a dictionary cannot change
	    // while it is being enumerated. Every Lua screen is destroyed, shown or not.
	    List<string> views = new List<string>();
	    views.AddRange(luaViewDic.Keys);
	    foreach (string key in views) {
		    Destroy(key);
	    }
		List<string> destroys = new List<string>();
		foreach (KeyValuePair<string, View> pair in viewDic) {
			// Only C# screens whose GameObject is inactive are destroyed.
			if (!pair.Value.IsShow()) {
				destroys.Add(pair.Key);
			}
		}

		foreach (string key in destroys) {
			Destroy(key);
		}
    }

    public void Destroy(string name) {
        View view;
        if (viewDic.TryGetValue(name, out view)) {
	        if (showList.Remove(name)) {
				view.Hiding ();
				CheckFullScreen(view.isFull, false);
	        }
			view.Dispose();
			viewDic.Remove(name);
        } else {
			LuaView luaView;
			if (luaViewDic.TryGetValue(name, out luaView)) {
				if (showList.Remove(name)) {
					luaView.Hide();
					CheckFullScreen (luaView.IsFull, false);
				}
				luaView.Dispose();
				luaViewDic.Remove(name);
			}
		}
		// This runs after every single destroy, including each one made from DestroyAllHideView.
		GameUtils.GC(false);
    }

	//销毁所有界面
	[NoToLua]
	public void DestroyAll() {
		foreach (KeyValuePair<string, View> pair in viewDic) {
			if (showList.Remove(pair.Key)) {
				pair.Value.Hiding ();
			}
			pair.Value.Dispose();
		}
		foreach (var item in luaViewDic) {
			if (showList.Remove(item.Key)) {
				item.Value.Hide();
			}
			item.Value.Dispose();
		}
        // Clearing waits until both loops finish, since a dictionary cannot change during foreach.
        viewDic.Clear();
		luaViewDic.Clear();
		GameUtils.GC(false);
	}

	public bool IsShow(string name) {
		// Reflects showList membership, not GameObject state.
		return showList.IndexOf(name) >= 0;
	}

    public Transform GetLayer(UILayer layer) {
        if (layerPanelDic.ContainsKey(layer)) {
            return layerPanelDic[layer];
        }
        return uiRootTf;
    }

    public void AddChild(Transform view, UILayer layer) {
        if (sceneDic.Contains(view) == false) {
            // The indexer throws for a layer with no panel, unlike GetLayer's fallback.
            GameUtils.Reset(view, layerPanelDic[layer]);
            sceneDic.Add(view);
        }
    }

    public void RemoveChild(Transform view) {
        sceneDic.Remove(view);
    }

	//记录上一个非主界面，用于回退
	private void AddToViewLink(string name)
	{
		if (string.IsNullOrEmpty(name) == false)
		{
			// Moves an existing entry to the end so each name appears once, newest last.
			if (linkList.Contains(name))
			{
				linkList.Remove(name);
			}
			linkList.Add(name);
		}
	}
	
	private void ChechLinkListLen()
	{
		// This is called before an add, so the list stays at ten at most. At ten entries the
		// oldest is dropped, or the second one when MainView sits first, so MainView stays the
		// root.
		if (linkList.Count >= 10)
		{
            if( linkList[0] == "MainView")
            {
                linkList.RemoveAt(1);
            }
            else
            {
                linkList.RemoveAt(0);
            }
		}
	}
	
	//移去指定的界面
	private void RemoveFromLinkList(string name)
	{
        // MainView is never removed this way.
        if (name == "MainView")
        {
            return;
        }
		int i = linkList.IndexOf(name);
		if (i >= 0)
		{
			linkList.Remove(name);
		}
	}
	
    private void SetViewLink(string name) {
	    // Login and loading screens neither enter the history nor push the screen they replace.
	    if (name == "LoginView" || name == "LoadingView") {
			return;
		}

		ChechLinkListLen();
		if (name == "MainView") {
			// Opening MainView resets the history, then the screen being left is pushed. For
			// example, with nowView A and name B, B is removed from the list and A is appended.
			linkList.Clear();
		} else {
			RemoveFromLinkList(name);
		}
	    AddToViewLink(nowView);
	}
	

	public void SetSpecBack(string viewName)
	{
		ChechLinkListLen();
		// Lets a caller push any back target for the next Back.
		AddToViewLink(viewName);
    }

	//满屏界面状态通知
	private void CheckFullScreen(bool isFull, bool state) {
		// Only full-screen views notify; state is true on show and false on hide.
		if (isFull) {
            Message.Instance.Send(MsgCMD.FullScreenView, state);
        }
	}
	
	//加载UI
	private View CreateView(Type type, string prefabID) {
        // A name with no view class opens nothing, as a missing prefab does. Throws if the type has no UIAttribute.
        if (type == null) return null;
        UIAttribute uiAttribute = (UIAttribute)Attribute.GetCustomAttribute(type, typeof(UIAttribute));
		GameObject prefab = InstantiatePrefab(prefabID, uiAttribute.Layer);
		View newView = null;

		// Without a prefab the view is neither created nor cached, so a later Show tries again.
		if (prefab != null) {
			// Activator needs a public parameterless constructor on the type.
			newView = Activator.CreateInstance(type) as View;
			// Name and layer are set before SetPrefab because its pixel-offset step reads them.
			newView.viewName = prefabID;
			newView.layer = uiAttribute.Layer;
			newView.isFull = uiAttribute.IsFull;
			newView.SetPrefab(prefab);
			viewDic.Add(prefabID, newView);
		}
		return newView;
    }

	//实例化预设体
	private GameObject InstantiatePrefab(string prefabID ,UILayer layer) {
		GameObject go = null;
		UnityEngine.Object prefab = null;
		// Prefabs come from the "View" asset bundle when it is loaded, otherwise from Resources
		// under Prefabs/UI/.
		AssetBundle viewBundle = ResourceManager.Instance.GetResource<AssetBundle>("View");
		if (viewBundle != null)
		{
			prefab = viewBundle.LoadAsset(prefabID);
		}
        if (prefab == null) {
            string path = "Prefabs/UI/" + prefabID;
            prefab = Resources.Load(path);
        }
		
		if (prefab != null) {
			go = UnityEngine.Object.Instantiate(prefab) as GameObject;
			go.name = prefabID;
			Transform parentTf;
			if (!layerPanelDic.TryGetValue(layer, out parentTf)) {
				parentTf = uiRootTf;
			}
			
			// Setting parent keeps the world position, so local scale and position are reset
			// afterwards to sit at the panel's origin.
			go.transform.parent = parentTf;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
        }
        return go;
	}
	
	//设置层显示隐藏
	public void DisableLayers(bool isDisable) {
		foreach (KeyValuePair<UILayer, Transform> pair in layerPanelDic) {
			// The Guide layer is never switched off here.
			if (pair.Key != UILayer.Guide) {
				pair.Value.gameObject.SetActive(!isDisable);
			}
		}
	}
	
	//修正刘海
    private GameObject screenFixed;
	private void ScreenFixed(UILayer layer, string viewName = null) {
		// The bar prefab is built and sized once, on the layer given by the first call; later
		// calls only toggle it.
		if (screenFixed == null) {
			screenFixed = InstantiatePrefab("ScreenFixed", layer);
			if (screenFixed != null) {
				Transform tf = screenFixed.transform.Find("ScreenFixedTop");
			    if (tf != null) {
				    UISprite sprite = tf.GetComponent<UISprite>();
				    UIAnchor anchor = tf.GetComponent<UIAnchor>();
				    BoxCollider boxCollider = tf.GetComponent<BoxCollider>();

				    if (anchor != null) {
					    anchor.pixelOffset.y = 0;
				    }

				    if (sprite != null) {
					    // Heights follow the camera size: at 0.5, 113 becomes 57 and the bottom's
					    // 37 becomes 19.
					    sprite.height = Mathf.CeilToInt(113 * UICamera.orthographicSize);
				        // Auto-resize is off so the sprite does not overwrite the collider set
				        // below. The collider centre sits half the height down plus 20, e.g. -8.5
				        // for height 57.
				        sprite.autoResizeBoxCollider = false;

				        if (boxCollider != null) {
					        boxCollider.size = sprite.localSize;
					        boxCollider.center = Vector3.up * (-sprite.height * 0.5f + 20);
				        }
			        }
			    }

				tf = screenFixed.transform.Find ("ScreenFixedBottom");
			    if (tf != null) {
				    UISprite sprite = tf.GetComponent<UISprite>();
				    UIAnchor anchor = tf.GetComponent<UIAnchor>();
				    if (anchor != null) {
					    anchor.pixelOffset.y = 0;
				    }
				    if (sprite != null) {
					    sprite.height = Mathf.CeilToInt(37 * UICamera.orthographicSize);
				    }
			    }
			}
		}

		// Visibility is decided from the screen name on every call.
		if (Global.IsShowFixedBarView(viewName)) {
			if (screenFixed != null && !screenFixed.activeSelf) {
				screenFixed.SetActive(true);
			}
		} else {
			if (screenFixed != null && screenFixed.activeSelf) {
				screenFixed.SetActive(false);
			}
		}
	}

    public void SetLayerActive(UILayer layer, bool isVisable) {
        Transform parentTf;
        if (layerPanelDic.TryGetValue(layer,out parentTf) && parentTf != null) {
            parentTf.gameObject.SetActive(isVisable);
        }
    }
	
	//全屏遮挡
	private GameObject screenMask;
	public void ScreenMask(bool show) {
		// Hiding a mask that was never built does nothing, so no prefab loads just to hide it.
		if (!show && screenMask == null) {
			return;
		}
		
		if (screenMask == null) {
			screenMask = InstantiatePrefab("ScreenMask", UILayer.Tip);
		}

		if (screenMask != null && screenMask.activeSelf != show) {
			screenMask.SetActive(show);
		}
	}
	
	//只有主界面及其相关界面显示
	private static List<string> mainViews = new List<string>(){"MainView", "MainResBarView", "ActivityNoticeTipsView"};
	/// <summary>
	/// Overlay screens that Back looks past.
	/// </summary>
	private static List<string> tipViews = new List<string>(){"TipView", "WaitView", "GetBagItemEffectView", "MainResBarView", "ActivityNoticeTipsView"};
	public bool OnlyMainViewShow()
	{
		// showList has no duplicates, so more than three names cannot all be among the three main
		// views. An empty list returns true.
		if (showList.Count <= 3)
		{
			for (int i = 0; i < showList.Count; i++)
			{
				if (!mainViews.Contains(showList[i]))
				{
					return false;
				}
			}
			return true;
		}

		return false;
	}

	//显示资源条
	public void ShowResBar(UILayer layer, string viewName) {
		// Skips the bar itself, since ShowLua of the bar calls back here.
		if (viewName == "MainResBarView") {
			return;
		}
		if (Global.IsShowResBar(viewName, layer)) {
			// The bar opens on Secondary and receives the requesting screen's name as data.
			ShowLua("MainResBarView", UILayer.Secondary, false, viewName);
		}
	}

	//满足条件隐藏资源条
	public void HideResBar(UILayer layer, string viewName) {
		if (viewName == "MainResBarView") {
			return;
		}
		if (Global.IsShowResBar(viewName, layer)) {
			// The bar is hidden only when no remaining shown screen still wants it.
			if (IsShow("MainResBarView") && ChekHideResBar()) {
				Hide("MainResBarView");
			}
		}
	}

	//检查可以隐藏资源条
	private bool ChekHideResBar() {
		for (int i = 0; i < showList.Count; i++) {
			View view = null;
			LuaView luaView = null;
			string viewName = null;
			UILayer layer = UILayer.Default;
			if (viewDic.TryGetValue(showList[i], out view)) {
				viewName = view.viewName;
				layer = view.layer;
			} else if (luaViewDic.TryGetValue(showList[i], out luaView)) {
				viewName = luaView.LuaName;
				layer = luaView.Layer;
			}
			// Names in neither cache are skipped.
			if (viewName != null && Global.IsShowResBar(viewName, layer)) {
				return false;
			}
		}
		return true;
	}
}
