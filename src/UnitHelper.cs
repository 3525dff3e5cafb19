/// <summary>
/// Unit config ids: the id divided by TYPE_DENOMINATOR gives the table, e.g. 1400123 / 10000 = 140
/// is an NPC hero.
/// </summary>
public static class UnitHelper
{
	public const int TYPE_DENOMINATOR = 10000;
	public const int ARMY = 102;
	public const int HERO = 103;
	public const int NPC_HERO = 140;
	public const int NPC_ARMY = 146;
	public const int NPC_MECH = 147;
	/// <summary>Removing a building takes its build time divided by this.</summary>
	public const int BUILDING_REMOVE_DENOMINATOR = 2;
}
