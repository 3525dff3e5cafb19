// Stand-in for NGUI's NGUITools: FindInParents.
using UnityEngine;

public static class NGUITools
{
	// The first T on trans or one of its parents.
	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (; trans != null; trans = trans.parent)
		{
			T comp = trans.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}
