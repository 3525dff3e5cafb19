/// <summary>联盟建筑的驻扎类型</summary>
public enum MapAllianceBuildStationType
{
	/// <summary>
	/// None is 0, the value a default-initialised enum field holds.
	/// </summary>
	None = 0,
	Station = 1,
	Destroy = 2,
}
