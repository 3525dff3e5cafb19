using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A packed sprite sheet: the texture, its sprite rects and the frame animations over them.
/// ResourceManager.AddSprite fills the lookups by name.
/// </summary>
public class SpriteAtlas : Object
{
	public Texture2D texture;
	public SpriteData[] datas;
	public AnimationData[] animations;
	[System.NonSerialized]
	public Dictionary<string, SpriteData> dataDic;
	/// <summary>Keyed "action_direction", e.g. "2_3".</summary>
	[System.NonSerialized]
	public Dictionary<string, AnimationData> animationDic;
}
