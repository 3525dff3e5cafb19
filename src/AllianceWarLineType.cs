using UnityEngine;

/// <summary>
/// Byte-backed with the same names and values as MapLineType; the two convert only by casting, so a
/// value added to one must be added to the other to keep them aligned.
/// </summary>
public enum AllianceWarLineType : byte 
{
	Normal = 0,	//普通中立线路 白色
	Defend = 1,	//防守 蓝色
	Attack = 2,	//攻打 红色
	Trade = 3,
}
