// Stand-in for NGUI's UIPanel, UIRoot, UIDrawCall and UIAnchor: settings holders. A panel's view size is its
// clip region once one is set (SetRect), else the screen.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	private float mAlpha = 1f;
	public int depth;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 baseClipRegion;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public float width { get { return GetViewSize().x; } }
	public float height { get { return GetViewSize().y; } }

	public Vector2 GetViewSize()
	{
		if (baseClipRegion.z > 0f || baseClipRegion.w > 0f) return new Vector2(baseClipRegion.z, baseClipRegion.w);
		return new Vector2(Screen.width, Screen.height);
	}

	// (x, y) is the clip region's centre.
	public void SetRect(float x, float y, float width, float height)
	{
		baseClipRegion = new Vector4(x, y, width, height);
	}
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public bool fitWidth;
	public bool fitHeight = true;
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	public int renderQueue;
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}
