/*
 * Bundles a list of UIPanels with an end callback and a data callback. C# code uses the
 * constructor, while Lua, which cannot see it, uses Create with a Lua table.
 */
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public struct DragPageEntity
{
	[NoToLua]
	public DragPageEntity(List<UIPanel> panelList, DragPageEntity.DragPageEndCallBack endCallBack, DragPageEntity.DragPageDataCallBack dataCallBack)
	{
		this.panelList = panelList;
		this.endCallBack = endCallBack;
		this.dataCallBack = dataCallBack;
	}

	public static DragPageEntity Create(object panelList, DragPageEntity.DragPageEndCallBack endCallBack, DragPageEntity.DragPageDataCallBack dataCallBack)
	{
		DragPageEntity result = default(DragPageEntity);
		// A null table leaves panelList null, and each table element must be a UIPanel or the cast
		// throws.
		if (panelList != null)
		{
			result.panelList = new List<UIPanel>();
			object[] array = ((LuaTable)panelList).ToArray();
			int i = 0;
			int num = array.Length;
			while (i < num)
			{
				result.panelList.Add((UIPanel)array[i]);
				i++;
			}
		}
		result.endCallBack = endCallBack;
		result.dataCallBack = dataCallBack;
		return result;
	}

	[NoToLua]
	public List<UIPanel> panelList;

	[NoToLua]
	public DragPageEntity.DragPageEndCallBack endCallBack;

	[NoToLua]
	public DragPageEntity.DragPageDataCallBack dataCallBack;

	public delegate void DragPageEndCallBack();

	public delegate void DragPageDataCallBack(Transform parent, int current, int original);
}
