/// <summary>地图区域等级(MapConfig.areaLevel)</summary>
public class MapAreaLevel
{
	/// <summary>
	/// MapDatabase.IsBlackLand tests only for Black, so Normal and any other value read as not
	/// black land.
	/// </summary>
	public const int Normal = 0;
	// 黑土地：不能迁城、建造的区域
	public const int Black = 1;
}
