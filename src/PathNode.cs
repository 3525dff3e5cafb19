using System.Collections.Generic;
using UnityEngine;

/// <summary>A point of the castle walking path, named "Point_&lt;id&gt;", with the points it links to.</summary>
public class PathNode : MonoBehaviour
{
	public List<PathNode> list = new List<PathNode>();

	public string Id
	{
		get
		{
			string name = gameObject.name;
			int index = name.LastIndexOf('_');
			return index >= 0 ? name.Substring(index + 1) : name;
		}
	}
}
