// Stand-in for NGUI's widgets (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UI2DSprite) and UIAtlas,
// UISpriteAnimation: data holders, nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;
	public bool autoResizeBoxCollider;
	// No draw call is ever built here.
	public UIDrawCall drawCall;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public virtual Texture mainTexture { get; set; }
	public virtual Material material { get; set; }

	public virtual void MakePixelPerfect()
	{
	}
}

public abstract class UIBasicSprite : UIWidget
{
	public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
	Material mat;
	// A texture has a (blank) material of its own, as a renderer does.
	public override Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }

	// The widget takes the texture's own size.
	public override void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if (tex == null) return;
		width = tex.width;
		height = tex.height;
	}
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D;
}

public class UIAtlas : MonoBehaviour
{
}

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
}
