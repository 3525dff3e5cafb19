using UnityEngine;
/// <summary>
/// 联盟关系
/// </summary>
public enum eAllianceRelationType : byte
{
	/// <summary>
	/// None = 0 is the default.
	/// </summary>
	None,
	/// <summary>
	/// 友好
	/// </summary>
	Ally,
	/// <summary>
	/// 无好感
	/// </summary>
	Enemy,
	/// <summary>
	/// 俺是拉个大王（Relation）
	/// </summary>
	MySubject ,
	/// <summary>
	/// 我是你大爷拉个王（relation）
	/// </summary>
	MyMonarch,
}
