/*
 * Holds one head icon name, empty by default and hidden from the Inspector.
 */
using UnityEngine;

public class CommonHeadIcon : MonoBehaviour
{
	[HideInInspector]
	public string iconName = string.Empty;
}
