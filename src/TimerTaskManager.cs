/*
 * Tracks server timer tasks by id and notifies per-target-type callbacks when they change, finish,
 * are sped up or cancelled. AddTimerTask creates or updates an entity, reusing pooled instances,
 * and then fires the change callback for its type. CompleteTimerTask and TimerTaskCancelResponse
 * return the entity to the pool before firing their callbacks. The speed-up response reports
 * whether the task is still tracked. A DTO carrying a helper name also shows an alliance-help tip.
 */
using System.Collections.Generic;
using slg.protocol;

public class TimerTaskManager
{
	public static readonly TimerTaskManager Instance = new TimerTaskManager();

	/// <summary>
	/// Removed entities are pushed here and popped by AddTimerTask; every field is rewritten on
	/// reuse.
	/// </summary>
	private Stack<TimerTaskEntity> pool = new Stack<TimerTaskEntity>();

	/// <summary>key:id</summary>
	private Dictionary<long, TimerTaskEntity> timerTaskDic = new Dictionary<long, TimerTaskEntity>();
	private List<TimerTaskEntity> timerTaskList = new List<TimerTaskEntity>();
	/// <summary>key:TimerTaskTargetType</summary>
	private Dictionary<int, TargetCallBack> completeDic = new Dictionary<int, TargetCallBack>();
	/// <summary>key:TimerTaskTargetType</summary>
	private Dictionary<int, TimerTaskCallBack> changeDic = new Dictionary<int, TimerTaskCallBack>();
	/// <summary>key:TimerTaskTargetType</summary>
	private Dictionary<int, SpeedUpCallBack> speedUpDic = new Dictionary<int, SpeedUpCallBack>();
	/// <summary>key:TimerTaskTargetType</summary>
	private Dictionary<int, TargetCallBack> cancelDic = new Dictionary<int, TargetCallBack>();

	private int count = 0;

	[LuaInterface.NoToLua]
	public TimerTaskManager()
	{
	}

	[LuaInterface.NoToLua]
	public void Update()
	{
	}

	[LuaInterface.NoToLua]
	public void AddTimerTask(TimerTaskDTO data)
	{
		TimerTaskEntity timerTask;
		// A known id is updated in place, so repeated DTOs never create duplicates.
		if (!timerTaskDic.TryGetValue(data.id, out timerTask))
		{
			if (pool.Count > 0)
			{
				timerTask = pool.Pop();
			}
			else
			{
				timerTask = new TimerTaskEntity();
			}
			timerTask.id = data.id;
			timerTaskDic.Add(data.id, timerTask);
			timerTaskList.Add(timerTask);
			++count;
		}
		timerTask.type = (int)data.target.type;
		timerTask.targetId = data.target.targetId;
		timerTask.startTs = data.startTs;
		timerTask.endTs = data.endTs;
		timerTask.totalTime = data.totalTime;
		// The tip shows on every add or update whose DTO has a non-empty helpName.
		SetAllianceHelpTip(data);
		TimerTaskCallBack call;
		if (changeDic.TryGetValue(timerTask.type, out call))
		{
			call(timerTask);
		}
	}

	private void SetAllianceHelpTip(TimerTaskDTO data)
	{
		if (!string.IsNullOrEmpty(data.helpName))
		{
			ShowAllianceHelpTip(data.helpName, data.target);
		}
	}

	private void ShowAllianceHelpTip(string helpName, TimerTaskTargetDTO target)
	{
		string targetName = string.Empty;
		int level = 0;
		// The tip shows the level being worked towards, e.g. a level 4 building shows 5; an
		// unknown building leaves an empty name and level 0.
		if (target.type == TimerTaskTargetType.TIMER_TARGET_BUILDING)
		{
			BuildingData building = DatabaseManager.BuildingDatabase.GetBuildingByBid(target.targetId);
			if (building != null)
			{
				targetName = building.name;
				level = building.level + 1;
			}
		}
		else if (target.type == TimerTaskTargetType.TIMER_TARGET_TECH)
		{
			targetName = TechShare.GetTechName(target.targetId);
			level = TechShare.GetTechLevel(target.targetId) + 1;
		}
		UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("AllianceHelpTip"), helpName, targetName, level), true);
	}

	[LuaInterface.NoToLua]
	public void AddTimerTask(List<TimerTaskDTO> data)
	{
		for (int i = 0, length = data.Count; i < length; i++)
		{
			AddTimerTask(data[i]);
		}
	}

	/// <summary>
	/// Unknown ids are ignored. The entity goes back to the pool, so a reference from GetTimerTask
	/// may later hold another task's data.
	/// </summary>
	private void RemoveTimerTask(long id)
	{
		TimerTaskEntity timerTask;
		if (timerTaskDic.TryGetValue(id, out timerTask))
		{
			timerTaskDic.Remove(id);
			timerTaskList.Remove(timerTask);
			--count;
			pool.Push(timerTask);
		}
	}

	public TimerTaskEntity GetTimerTask(long id)
	{
		TimerTaskEntity timerTask;
		// Returns null when the id is not tracked.
		timerTaskDic.TryGetValue(id, out timerTask);
		return timerTask;
	}

	[LuaInterface.NoToLua]
	public void CompleteTimerTask(long id, TimerTaskTargetDTO target)
	{
		// Removed before the callback runs, so the callback sees the task gone.
		RemoveTimerTask(id);
		TargetCallBack call;
		if (completeDic.TryGetValue((int)target.type, out call))
		{
			call(target.targetId);
		}
	}

	/// <summary>
	/// One callback per kind per type. Null arguments keep the existing registration, and non-null
	/// ones overwrite it.
	/// </summary>
	public void AddCallBack(int type, TargetCallBack complete, TimerTaskCallBack change, SpeedUpCallBack speedUp, TargetCallBack cancel)
	{
		if (complete != null)
		{
			completeDic[type] = complete;
		}
		if (change != null)
		{
			changeDic[type] = change;
		}
		if (speedUp != null)
		{
			speedUpDic[type] = speedUp;
		}
		if (cancel != null)
		{
			cancelDic[type] = cancel;
		}
	}

	public void RemoveCallBack(int type)
	{
		completeDic.Remove(type);
		changeDic.Remove(type);
		speedUpDic.Remove(type);
		cancelDic.Remove(type);
	}

	/// <summary>
	/// Returns every entity to the pool but keeps the registered callbacks.
	/// </summary>
	public void Clear()
	{
		timerTaskDic.Clear();
		for (int i = 0, length = timerTaskList.Count; i < length; i++)
		{
			pool.Push(timerTaskList[i]);
		}
		timerTaskList.Clear();
		count = 0;
	}

	[LuaInterface.NoToLua]
	public void TimerTaskSpeedUpResponse(TimerTaskSpeedUpResponse res)
	{
		SpeedUpCallBack call;
		if (speedUpDic.TryGetValue((int)res.target.type, out call))
		{
			// The flag is true when timerTaskId is no longer in timerTaskDic.
			call(res.target.targetId, !timerTaskDic.ContainsKey(res.timerTaskId));
		}
	}

	[LuaInterface.NoToLua]
	public void TimerTaskCancelResponse(TimerTaskCancelResponse res)
	{
		RemoveTimerTask(res.timerTaskId);
		TargetCallBack call;
		if (cancelDic.TryGetValue((int)res.target.type, out call))
		{
			call(res.target.targetId);
		}
	}

	public delegate void TimerTaskCallBack(TimerTaskEntity timerTask);
	public delegate void SpeedUpCallBack(int targetId, bool isComplete);
	public delegate void TargetCallBack(int targetId);
}
