/*
 * Base class for C# UI screens. UIManager creates a subclass, sets its name, layer and full-screen
 * flag, then hands it the instantiated prefab through SetPrefab, which runs the virtual Start and
 * Adaptive hooks once. Showing and Hiding wrap the Show and Hide hooks around activating the
 * GameObject. Dispose destroys the GameObject, after which Showing and Hiding do nothing.
 */
using UnityEngine;
using System;

//视图
public class View
{
    //视图GameObject    
    protected GameObject mGameObject;
    protected Transform mTransform;
	public UILayer layer;
	public string viewName;
	public bool isFull;
	/// <summary>
	/// Starts true so the first Showing applies texts; UIManager sets it again on a language
	/// change.
	/// </summary>
	public bool isLanguageText = true;

    public View()
    {
    }
      
    //UI根据预设体初始化
    public void SetPrefab(GameObject go)
    {
        this.mGameObject = go;
        this.mTransform = go.transform;
	    // Runs before Start, so layout offsets are in place when subclasses set up. It reads
	    // viewName and layer, which must already be set.
	    PixelOffest(go.transform);
        Start();
	    Adaptive();
    }
    
    //================可重写方法================
    protected virtual void Start() { }
	protected virtual void LanguageText() { }
	protected virtual void Adaptive() { }
	protected virtual void Show(params object[] data) { }
	protected virtual void Hide() { }
    public virtual void Back() { }
    
    //显示
    public void Showing(params object[] data) {
	    if (mGameObject != null) {
		    // Texts are refreshed at most once per flag set, before the screen activates.
		    if (isLanguageText) {
				isLanguageText = false;
				LanguageText();
		    }
		    
			mGameObject.SetActive(true);
		    Show(data);
	    }
    }
    
    //隐藏
	public void Hiding() {
		if (mGameObject != null) {
			// The Hide hook runs while the object is still active.
			Hide();
			mGameObject.SetActive(false);
		}
	}

	//释放
	public virtual void Dispose() {
		mTransform = null;
		if (mGameObject != null) {
			UnityEngine.Object.Destroy(mGameObject);
            mGameObject = null;
		}
	}

	//是否显示
	public bool IsShow() {
		return (mGameObject != null && mGameObject.activeSelf);
	}

    protected GameObject GetChildGO(string childName)
    {
        // Throws when the child is missing, while GetChildTF returns null.
        return mTransform.Find(childName).gameObject;
    }

    protected Transform GetChildTF(string childName)
    {
        return mTransform.Find(childName);
    }

	protected T GetComponent<T>(string childName)
	{
		return mTransform.Find(childName).GetComponent<T>();
	}
	
	private void PixelOffest(Transform t)
	{
		Transform top = t.Find("Top");
		if (top != null)
		{
			UIAnchor anchor = top.GetComponent<UIAnchor>();
			if (anchor != null)
			{
				anchor.pixelOffset = Global.GetPixelOffestByName(viewName, layer);
			}
		}
		
		Transform bottom = t.Find("Bottom");
		if (bottom != null)
		{
			UIAnchor anchor = bottom.GetComponent<UIAnchor>();
			if (anchor != null)
			{
				// Bottom anchors share one offset, while Top offsets depend on name and layer.
				anchor.pixelOffset = Global.pixelOffestBottom;
			}
		}
	}
	
}
