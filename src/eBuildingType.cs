/// <summary>
/// City building type ids, the BuildingConfig.buildingType values (castle 1010100). They are far
/// above any grid id, so BuildingMgr can tell a building type from a grid id.
/// </summary>
public enum eBuildingType
{
	None = 0,
	Castle = 1010100,
	Wall = 1010200,
	Watchtower = 1010300,
	DrillGround = 1010400,
	BarracksInfantry = 1010500,
	BarracksBow = 1010600,
	BarracksCavalry = 1010700,
	BarracksArtillery = 1010800,
	BarracksTank = 1010900,
	Wigwam = 1011000,
	GoldOre = 1011100,
	Sawmill = 1011200,
	Quarry = 1011300,
	IronOre = 1011400,
	Warehouse = 1011500,
	Hospital = 1011600,
	Tech = 1011700,
	Arsenal = 1011800,
	Market = 1011900,
	Altar = 1012000,
	Tower = 1012100,
	OnlineReward = 1012200,
	WarehouseRole = 1012300,
}
