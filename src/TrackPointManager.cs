/*
 * Keeps red-dot counts per type and groups whose count is the sum of their children. It also holds
 * the TrackPoint widgets registered per type. SetPoint changes a count, refreshes affected widgets
 * and broadcasts TrackPointChange. GetPoint resolves groups recursively and caps the result at 99.
 * Server pushes arrive through RedPointInfoPush, whose sign selects increase or decrease.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 功能:小红点管理
/// </summary>
public class TrackPointManager
{
	public static readonly TrackPointManager Instance = new TrackPointManager();

	/// <summary>
	/// key:点类型 value:红点数量
	/// </summary>
	private Dictionary<int, int> pointNumDict = new Dictionary<int, int>();

	/// <summary>
	/// key:界面类型 value:红点控件列表
	/// </summary>
	private Dictionary<int, List<TrackPoint>> pointObjDict = new Dictionary<int, List<TrackPoint>>();

	/// <summary>
	/// 分组信息，key:组类型 value:子节点类型列表
	/// </summary>
	private Dictionary<int, List<int>> groupDic = new Dictionary<int, List<int>>();

	[LuaInterface.NoToLua]
	public TrackPointManager()
	{
	}

	/// <summary>
	/// 添加自定义组信息，组成后父节点id可监听对应子节点信息
	/// </summary>
	/// <param name="type">组类型</param>
	/// <param name="list">由子节点构成的列表</param>
	[LuaInterface.NoToLua]
	public void AddGroup(int type, List<int> list)
	{
		groupDic[type] = list;
	}

	public void AddGroupLua(int type, object list)
	{
		// Each Lua table element is converted with Convert.ToInt32 into the child type list.
		object[] value = (list as LuaInterface.LuaTable).ToArray();
		int length = value.Length;
		List<int> temp = new List<int>(length);
		for (int i = 0; i < length; ++i)
		{
			temp.Add(System.Convert.ToInt32(value[i]));
		}
		groupDic[type] = temp;
	}

	//state:0 变更类型 1 增加数量 -1 减少数量
	public void SetPoint(int type, int num, int state = 0)
	{
		// An untracked type with state -1 is not added; with state 0 or 1 it starts at num.
		// Example: count 3, state -1, num 5 gives 0.
		if (pointNumDict.ContainsKey(type))
		{
			if (state == 1)
			{
				pointNumDict[type] += num;
			}
			else if (state == -1)
			{
				pointNumDict[type] -= num;
				if (pointNumDict[type] < 0)
				{
					pointNumDict[type] = 0;
				}
			}
			else if (state == 0)
			{
				pointNumDict[type] = num;
			}
		}
		else if (state != -1)
		{
			pointNumDict.Add(type, num);
		}
		// Widgets are refreshed even when the count did not change.
		SetPoint(type);
	}

	[LuaInterface.NoToLua]
	public void ResetAllPoint ()
	{
		foreach (var item in pointObjDict)
		{
			var num = GetPoint(item.Key);
			var list = item.Value;
			foreach (var item2 in list)
			{
				item2.RefreshPoint(num);
			}
		}
	}

	/// <summary>
	/// 查看对应类型小红点数量
	/// </summary>
	public int GetPoint(int type)
	{
		int count = 0;
		List<int> list;
		// A group type uses only the sum of its children and ignores its own stored count.
		// Children are capped before summing: group [1,2] with 60 and 50 gives 110, returned as
		// 99.
		if (groupDic.TryGetValue(type, out list))
		{
			for (int i = 0, length = list.Count; i < length; i++)
			{
				count += GetPoint(list[i]);
			}
		}
		else if (pointNumDict.ContainsKey(type))
		{
			count = pointNumDict[type];
		}

		// In an alliance, the imperial military count also includes announcement dots.
		if (type == TrackPointType.ImperialMilitary && DatabaseManager.PlayerDatabase.Player.allianceId > 0)
		{
			count += GetPoint(TrackPointType.ImperialAnnouncement);
		}
		return Mathf.Min(count, 99);
	}

	/// <summary>
	/// 添加需要监听的小红点控件
	/// </summary>
	/// <param name="go">红点的父节点</param>
	public void AddPoint(int type, GameObject go)
	{
		List<TrackPoint> pointList;
		if (!pointObjDict.TryGetValue(type, out pointList))
		{
			pointList = new List<TrackPoint>();
			pointObjDict.Add(type, pointList);
		}
		// Registering the same GameObject twice for a type does nothing.
		for (int i = 0, length = pointList.Count; i < length; i++)
		{
			if (go == pointList[i].gameObject)
			{
				return;
			}
		}
		TrackPoint trackPoint = TrackPoint.pool.Get();
		trackPoint.SetData(type, go);
		trackPoint.RefreshPoint(GetPoint(type));
		pointList.Add(trackPoint);
	}

	/// <summary>
	/// 去除对特定红点控件的监听
	/// </summary>
	/// <param name="go">红点的父节点</param>
	public void RemovePoint(int type, GameObject go)
	{
		List<TrackPoint> list;
		if (pointObjDict.TryGetValue(type, out list))
		{
			for (int i = 0, length = list.Count; i < length; i++)
			{
				// Only the first matching widget is returned to the pool.
				if (go == list[i].gameObject)
				{
					TrackPoint.pool.Add(list[i]);
					list.RemoveAt(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// 刷新对应类型红点
	/// </summary>
	private void SetPoint(int type)
	{
		// Every group's widgets are refreshed along with the exact type's; other ungrouped types
		// are left alone.
		foreach (var groupType in pointObjDict.Keys)
		{
			if (groupDic.ContainsKey(groupType) || type == groupType)
			{
				List<TrackPoint> list;
				if (pointObjDict.TryGetValue(groupType, out list))
				{
					var num = GetPoint(groupType);
					for (int i = 0, length = list.Count; i < length; i++)
					{
						list[i].RefreshPoint(num);
					}
				}
			}
		}
		Message.Instance.Send(MsgCMD.TrackPointChange, new object[] { type });
	}

	[LuaInterface.NoToLua]
	public void RedPointInfoPush(slg.protocol.RedPointDTO body)
	{
		// A zero push is ignored; e.g. -3 becomes SetPoint(type, 3, -1).
		if (body.num == 0)
		{
			return;
		}
		var abs = System.Math.Abs(body.num);
		var symbol = body.num > 0 ? 1 : -1;
		//若已有公告红点，则不再显示、且不能变成0
		if (body.type == slg.protocol.RedPointType.RED_POINT_IMPERIAL_CITY && symbol == 1 && GetPoint(TrackPointType.ImperialAnnouncement) > 0)
		{
			return;
		}
		SetPoint((int)body.type, abs, symbol);
		Message.Instance.Send(MsgCMD.RedPointPush, new object[] { (int)body.type });
	}
	
	[LuaInterface.NoToLua]
	public void Clear()
	{
		// Group definitions survive; counts and widget registrations are dropped.
		pointNumDict.Clear();
		foreach (var pointList in pointObjDict.Values)
		{
			pointList.Clear();
		}
		pointObjDict.Clear();
	}
}
