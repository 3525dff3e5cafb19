/*
 * Lists nineteen kinds numbered implicitly from 0 to 18, so inserting a member anywhere but the
 * end shifts the number of every later member.
 */
using UnityEngine;

public enum BuildingPaoType
{
	ResHarvest,
    Hospital,
    Tech,
    Training,
    AllianceHelpBuilding,
    AllianceHelpTech,
    BuildFree,
    TechFree,
    Rank,
    OnlineReward,
    Activity,
    ExpeditionLock,
    ExpeditionUnLock,
    WarehouseRole,
    Arsenal,
    Coliseum,
    WatchTowerWarning,
    FreePray,
    BusinessTimes,
}
