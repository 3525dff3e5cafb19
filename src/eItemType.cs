/// <summary>
/// Item kind, the ItemConfig.type column read through a byte.
/// </summary>
public enum eItemType : byte
{
	Gold = 1,
	Wood,
	Stone,
	IronOre,
	Diamond,
	HeroExp,
	HeroSkillExp,
	Strength,
	Equip,
	ItemBox,
	CityDefense,
	CounterSpy,
	GermanyDebris,
}

/// <summary>
/// What clicking an item opens, the ItemConfig.usage column.
/// </summary>
public enum eItemAccess : byte
{
	None = 0,
	Use,
	Compound,
	CompoundGem,
	CanJump,
}

/// <summary>
/// Item quality colour, read through a byte.
/// </summary>
public enum eQuality : byte
{
	White = 1,
	Green,
	Blue,
	Violet,
	Orange,
	Red,
}

/// <summary>
/// Which bag a shown reward comes from.
/// </summary>
public enum eBag
{
	ITEM,
	EQUIP,
}
