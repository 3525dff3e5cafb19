/*
 * Two orientations; Portrait, value 0, is the default.
 */
using UnityEngine;

public enum UniWebViewOrientation {
	Portrait,
	LandScape
}
