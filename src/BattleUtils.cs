using UnityEngine;

/// <summary>Battle rules shared by the live battle and the replay.</summary>
public static class BattleUtils
{
	/// <summary>Version of the battle logic; a record of another version cannot be replayed.</summary>
	public const int BattleVersion = 1;
	/// <summary>Length of a battle in seconds; a battle still running then is lost by the left side.</summary>
	public const float battleMaxTime = 90f;

	/// <summary>Battle time of the replay, set from the frame being played.</summary>
	public static float BattleTime { get; private set; }

	public static void SetBattleTime(int frame)
	{
		BattleTime = frame * Time.fixedDeltaTime;
	}

	public static eUnitTeam GetOppositionTeam(eUnitTeam team)
	{
		return team == eUnitTeam.Left ? eUnitTeam.Right : eUnitTeam.Left;
	}
}
