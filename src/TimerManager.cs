using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Called with the number of intervals that passed since the last call (1 at a normal frame
/// rate, more when a frame was long).
/// </summary>
public delegate void TimerCallBack(int value);

/// <summary>
/// Repeating timers driven by Update, which the start component calls once per frame. Ids are
/// positive; -1 means "no timer".
/// </summary>
public class TimerManager
{
	public static readonly TimerManager Instance = new TimerManager();

	private class TimerEntity
	{
		public int id;
		public TimerCallBack callBack;
		public float interval;
		public int count;
		public bool isRealTime;
		public float lastTime;
	}

	private int nextId = 1;
	private List<TimerEntity> timers = new List<TimerEntity>();

	/// <summary>
	/// Calls callBack every interval seconds, count times (int.MaxValue for ever). With isRealTime
	/// the time scale is ignored.
	/// </summary>
	public int Add(TimerCallBack callBack, float interval, int count, bool isRealTime = false)
	{
		TimerEntity timer = new TimerEntity();
		timer.id = nextId++;
		timer.callBack = callBack;
		timer.interval = interval;
		timer.count = count;
		timer.isRealTime = isRealTime;
		timer.lastTime = Now(isRealTime);
		timers.Add(timer);
		return timer.id;
	}

	/// <summary>Replaces the timer held in id, if any, by a new one.</summary>
	public void Add(ref int id, TimerCallBack callBack, float interval, int count, bool isRealTime = false)
	{
		Remove(id);
		id = Add(callBack, interval, count, isRealTime);
	}

	public void Remove(int id)
	{
		for (int i = 0; i < timers.Count; i++)
		{
			if (timers[i].id == id)
			{
				timers.RemoveAt(i);
				return;
			}
		}
	}

	public void Remove(ref int id)
	{
		Remove(id);
		id = -1;
	}

	public void Update()
	{
		// Iterates over a copy, so callbacks may add or remove timers.
		TimerEntity[] list = timers.ToArray();
		for (int i = 0; i < list.Length; i++)
		{
			TimerEntity timer = list[i];
			if (!timers.Contains(timer)) continue;
			float now = Now(timer.isRealTime);
			int n = timer.interval > 0 ? (int)((now - timer.lastTime) / timer.interval) : 1;
			if (n <= 0) continue;
			if (n > timer.count) n = timer.count;
			timer.lastTime = timer.interval > 0 ? timer.lastTime + n * timer.interval : now;
			timer.count -= n;
			if (timer.count <= 0) timers.Remove(timer);
			timer.callBack(n);
		}
	}

	private static float Now(bool isRealTime)
	{
		return isRealTime ? Time.realtimeSinceStartup : Time.time;
	}
}
