using System.Collections.Generic;

/// <summary>
/// Object pool: Get hands out a pooled object or a new one, Add clears an object and keeps it,
/// Dispose disposes every kept object.
/// </summary>
public class Pool<T> where T : IClear, IDispose, new()
{
	private Stack<T> items = new Stack<T>();

	public T Get()
	{
		return items.Count > 0 ? items.Pop() : new T();
	}

	public void Add(T item)
	{
		if (item == null) return;
		item.Clear();
		items.Push(item);
	}

	public void Dispose()
	{
		while (items.Count > 0)
			items.Pop().Dispose();
	}
}
