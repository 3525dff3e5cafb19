using UnityEngine;

/// <summary>
/// One sprite of a SpriteAtlas: its packed rect (x, y, w, h), the untrimmed source size (sw, sh)
/// and the trim offset (ox, oy). The Sprite is made once on first use.
/// </summary>
[System.Serializable]
public class SpriteData
{
	public string name;
	public int x;
	public int y;
	public int w;
	public int h;
	public int sw;
	public int sh;
	public int ox;
	public int oy;
	[System.NonSerialized]
	public Sprite sprite;
}
