/// <summary>
/// Starts at 1; the rest follow as 2–6 (SearchPos = 6).
/// </summary>
public enum JumpType
{
	/// <summary>
	/// 未被锁的
	/// </summary>
	Building = 1,
	BuildingGrid,
	MapPos,
	/// <summary>
	/// 没有锁的
	/// </summary>
	LockGrid,
	/// <summary>
	/// 没被锁的
	/// </summary>
	MapGrid,
	SearchPos,
}
