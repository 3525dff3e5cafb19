// Stand-in for NGUI's UICamera: the global event hooks and the current touch. There is no device input; the static
// Click/Press/DragStart/Drag/DragEnd methods send an event to an object as NGUI would (global hooks, then the
// object's UIEventListener).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public class MouseOrTouch
	{
		public Vector2 delta;
		public Vector2 totalDelta;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static GameObject hoveredObject;
	public static RaycastHit lastHit;

	public static BoolDelegate onPress;
	public static VoidDelegate onDragStart;
	public static VectorDelegate onDrag;
	public static VoidDelegate onDragEnd;

	private static UIEventListener Listener(GameObject go)
	{
		return go != null ? go.GetComponent<UIEventListener>() : null;
	}

	public static void Click(GameObject go)
	{
		hoveredObject = go;
		UIEventListener l = Listener(go);
		if (l != null) l.OnClick();
	}

	public static void Press(GameObject go, bool isPressed)
	{
		hoveredObject = go;
		if (isPressed) currentTouch = new MouseOrTouch();
		if (onPress != null) onPress(go, isPressed);
		UIEventListener l = Listener(go);
		if (l != null) l.OnPress(isPressed);
	}

	public static void DragStart(GameObject go)
	{
		if (onDragStart != null) onDragStart(go);
		UIEventListener l = Listener(go);
		if (l != null) l.OnDragStart();
	}

	public static void Drag(GameObject go, Vector2 delta)
	{
		currentTouch.delta = delta;
		currentTouch.totalDelta += delta;
		if (onDrag != null) onDrag(go, delta);
		UIEventListener l = Listener(go);
		if (l != null) l.OnDrag(delta);
	}

	public static void DragEnd(GameObject go)
	{
		if (onDragEnd != null) onDragEnd(go);
		UIEventListener l = Listener(go);
		if (l != null) l.OnDragEnd();
	}
}
