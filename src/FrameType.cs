using System;
using UnityEngine;

/// <summary>
/// Byte-backed; First = 0 is also the default.
/// </summary>
public enum FrameType : byte
{
	First = 0,		//  头帧
	Current = 1,	//  当前帧
	Random = 2,		//	随机帧
}
