/// <summary>
/// Eleven action kinds stored as bytes 1 through 11; the default value 0 matches none of them.
/// </summary>
public enum ActionType : byte
{
	Stand = 1,
	Walk,
	Run,
	Atk01,
	Atk02,
	UAtk,
	Dead,
	Act01,
	Act02,
	Act03,
	Act04
}
