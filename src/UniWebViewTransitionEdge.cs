using UnityEngine;

/// <summary>
/// Where the animation will start animating the transition
/// </summary>
public enum UniWebViewTransitionEdge {
	/// <summary>
	/// None = 0 is the default edge.
	/// </summary>
	None,
	Top,
	Left,
	Bottom,
	Right
}
