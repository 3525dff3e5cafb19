/// <summary>
/// Player property ids, the PropertyDTO.type values: diamond 1000300, gold 1000301 to iron 1000304,
/// fight power 1000307 and hero exp 1000310 as the code compares them.
/// </summary>
public enum eProperty
{
	None = 0,
	Diamond = 1000300,
	Gold = 1000301,
	Wood = 1000302,
	Stone = 1000303,
	Iron = 1000304,
	Gasoline = 1000305,
	Exp = 1000306,
	FightPower = 1000307,
	Strength = 1000308,
	VIPPoint = 1000309,
	HeroExp = 1000310,
	AllResource = 1000311,
	PKC = 1000312,
	Expedition = 1000313,
}
