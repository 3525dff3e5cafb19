/// <summary>
/// What a tap on the world map currently places or targets.
/// </summary>
public enum eMapOperationMode
{
	None,
	MoveCity,
	AllianceBuild,
	BossPutDown,
	NuclearsiloLaunch,
}
