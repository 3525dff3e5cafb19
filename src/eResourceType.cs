/// <summary>
/// Resource kind of a map resource grid, the same ids as the gathered property: FOOD is the gold
/// mine (1000301) and GOLD the diamond mine (1000300).
/// </summary>
public enum eResourceType
{
	GOLD = 1000300,
	FOOD = 1000301,
	WOOD = 1000302,
	STONE = 1000303,
	IRON = 1000304,
}
