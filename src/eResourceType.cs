/// <summary>
/// Resource kind of a map resource grid, the same ids as the gathered property.
/// </summary>
public enum eResourceType
{
	DIAMOND = 1000300,
	GOLD = 1000301,
	WOOD = 1000302,
	STONE = 1000303,
	IRON = 1000304,
}
