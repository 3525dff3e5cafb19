using UnityEngine;

/// <summary>
/// Must keep the same values as AllianceWarLineType.
/// </summary>
public enum MapLineType : byte 
{
	Normal = 0,	//普通中立线路 白色
	Defend = 1,	//防守 蓝色
	Attack = 2,	//攻打 红色
	Trade = 3,	//商队使用
}
