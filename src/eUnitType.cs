/// <summary>
/// Battle unit kind. Byte-backed with the values of slg.protocol.UnitType, because EmbattleData
/// sends (byte)type as the FormationDTO type; Base is a unit that overrides nothing.
/// </summary>
public enum eUnitType : byte
{
	Base = 0,
	Hero = 1,
	Army = 2,
	Building = 3,
	MonsterHero = 4,
	MonsterArmy = 5,
	Mech = 6,
}
