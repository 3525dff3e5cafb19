/// <summary>
/// What an army at an alliance building is doing there.
/// </summary>
public enum ConstructionType
{
	Constructing,
	Collecting,
}
