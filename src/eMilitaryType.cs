/// <summary>
/// Kind of a military (war situation) entry.
/// </summary>
public enum eMilitaryType
{
	None,
	Attack,
	MassAttack,
	Mass,
	Defense,
	Reinforce,
	BeReinforce,
	AllianceBuild,
	AttackAllianceBuild,
	MassAttackAllianceBuild,
	MassAllianceBuild,
	DefenseAllianceBuild,
}
