// Stand-in for NGUI's EventDelegate: a callback kept in a List<EventDelegate> (onChange, onSubmit, onFinished);
// Add skips a callback already there, a one-shot one is dropped after it has run.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback callback;
	public bool oneShot;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public void Execute()
	{
		if (callback != null) callback();
	}

	// Runs in list order; a callback may change the list while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i < list.Count && list[i] == del && del.oneShot) { list.RemoveAt(i); continue; }
			i++;
		}
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		list.Clear();
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.callback == callback) return d;
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].callback == callback)
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
