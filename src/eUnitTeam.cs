/// <summary>
/// Battle side. Replays pass the left team as 0 and the right as 1; the player's own side is Left
/// unless the record is swapped.
/// </summary>
public enum eUnitTeam
{
	Left = 0,
	Right = 1,
}
