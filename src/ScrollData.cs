/*
 * One list entry for ScrollController, holding a prefab key, size, payload and cross-axis
 * position. The controller assigns id and position on Add, and Create exposes construction to Lua.
 */
using LuaInterface;

public class ScrollData
{
	[NoToLua]
	public ScrollData(string prefab, float width, float height, object data, float axisPos)
	{
		this.prefab = prefab;
		this.width = width;
		this.height = height;
		this.data = data;
		this.axisPos = axisPos;
	}

	public static ScrollData Create(string prefab, float width, float height, object data, float axisPos)
	{
		return new ScrollData(prefab, width, height, data, axisPos);
	}

	[NoToLua]
	public int id;

	public string prefab;

	public object data;

	public float width;

	public float height;

	public float position;

	public float axisPos;
}
