/*
 * Resource kinds stored as bytes; Object, value 0, is the default.
 */
using System;
using UnityEngine;

public enum ResourceType : byte
{
	Object = 0,
	AssetBundle = 1,
	SpriteAtlas = 2,
}
