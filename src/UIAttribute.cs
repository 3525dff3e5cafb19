/*
 * Attribute applied to a class, holding a UILayer and a full-screen flag.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Class)]
public class UIAttribute : System.Attribute {

	public UIAttribute()
	{

	}


	public UILayer Layer {
		set;
		get;
	}

	public bool IsFull
	{
		set;
		get;
	}
}
