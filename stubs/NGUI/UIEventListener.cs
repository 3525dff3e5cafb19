// Stand-in for NGUI's UIEventListener, with the project's own additions (one shared `parameter` for the onParam*
// delegates, ExPlaySound). The public On* methods are how an event reaches the object (UICamera sends them).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ParamDelegate(GameObject go, object parameter);
	public delegate void BoolParamDelegate(GameObject go, bool state, object parameter);

	public object parameter;

	public VoidDelegate onClick;
	public VoidDelegate onDragStart;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	public ParamDelegate onParamClick;
	public ParamDelegate onParamDoubleClick;
	public ParamDelegate onParamDrag;
	public ParamDelegate onParamDragStart;
	public ParamDelegate onParamDragOut;
	public ParamDelegate onParamDragEnd;
	public BoolParamDelegate onParamPress;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	// The click sound; there is no audio output here.
	public void ExPlaySound()
	{
	}

	public void OnClick()
	{
		if (onClick != null) onClick(gameObject);
		if (onParamClick != null) onParamClick(gameObject, parameter);
	}

	public void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
		if (onParamPress != null) onParamPress(gameObject, isPressed, parameter);
	}

	public void OnDragStart()
	{
		if (onDragStart != null) onDragStart(gameObject);
		if (onParamDragStart != null) onParamDragStart(gameObject, parameter);
	}

	public void OnDrag(Vector2 delta)
	{
		if (onDrag != null) onDrag(gameObject, delta);
		if (onParamDrag != null) onParamDrag(gameObject, parameter);
	}

	public void OnDragEnd()
	{
		if (onParamDragEnd != null) onParamDragEnd(gameObject, parameter);
	}
}
