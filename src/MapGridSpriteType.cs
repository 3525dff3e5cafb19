using UnityEngine;

/// <summary>
/// Byte-backed; None = 0 is the default. The names are colours, while the documented meanings are
/// cell states.
/// </summary>
public enum MapGridSpriteType : byte
{
	/// <summary>
	/// 无
	/// </summary>
	None = 0,
	/// <summary>
	/// 不可攻打
	/// </summary>
	Black = 1,
	/// <summary>
	/// 可攻打
	/// </summary>
	White = 2,
	/// <summary>
	/// 资源
	/// </summary>
	Green = 3,
	/// <summary>
	/// 蛮族
	/// </summary>
	Orange = 4,
	/// <summary>
	/// 自己的覆盖
	/// </summary>
	Blue = 5,
	/// <summary>
	/// 己方联盟覆盖
	/// </summary>
	MyRed = 6,
	/// <summary>
	/// 非己方联盟覆盖
	/// </summary>
	OtherRed = 7,
}
