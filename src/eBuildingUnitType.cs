/// <summary>
/// Kind of a building unit in battle.
/// </summary>
public enum eBuildingUnitType
{
	Wall,
	Tower,
}
