/// <summary>
/// Hero passive skill bonus, the additionType column (the values of slg.protocol.AdditionType).
/// </summary>
public enum eHeroBattlePassiveSkillType
{
	Atk = 1,
	HP = 2,
	Def = 3,
}

/// <summary>
/// Hero passive skill target, the additionTarget column: 1 to 5 are troop types (ArmyUnit compares
/// them with its config type), All every unit, Mech the mechs.
/// </summary>
public enum eHeroBattlePassiveSkillTargetType
{
	All = 0,
	Mech = 6,
}
