/*
 * Holds the timers and boolean badge flags that building tips read, plus two helpers that decide
 * whether an alliance help request can be offered. SetBuildingTime copies a building's timing into
 * the free or diamond build-queue slot that BuildQueueDatabase says it occupies. Most fields are
 * public and are not set inside this class. Clear resets only part of the state.
 */
using System.Collections.Generic;
using slg.protocol;
using UnityEngine;

public class BuildingTipDatabase
{
    /// <summary>
    /// Created in the constructor and never set to null here, so callers can write into it without
    /// a null check; the other single BuildingTimeData fields start as null.
    /// </summary>
    public BuildingTimeData freeQueueTime;
    public BuildingTimeData diamondQueueTime;
    public BuildingTimeData hospitalTime;
    public BuildingTimeData techTime;
    public Dictionary<int, BuildingTimeData> trainingTime;
    public BuildingTimeData onlineRewardTime;
    public BuildingTimeData marketTime;
    public Dictionary<int, BuildingTimeData> loardSkillTime;
    public BuildingTimeData expeditionTime;
    public bool isHospitalPao = false;
    public Dictionary<int, int> isTrainPaoDic;
    public bool isTechPao = false;
    public bool isRankPao = false;
    public bool isRankIdlePao = false;
    public bool isOnlineRewardPao = false;
    public bool isActivityRewardPao = false;
    public bool isActivityIdlePao = false;
    public bool isSetWall = false;
    public bool isWallRepair = false;
    public bool isWallFire = false;
    public bool isRecruitPao = false;
    public bool isFreePrayPao = false;
    public bool isBusinessTimesPao = false;
    public bool isRingFightOpen = false;
    public bool isLocalRingFight = false;
    public bool isCrossRingFight = false;
    public bool isRankFightOpen = false;
    public bool isRankFight = false;
    public bool isFreeWish = false;
    /// <summary>
    /// Starts as true, and Clear sets it back to true, unlike the other flags.
    /// </summary>
    public bool isExpeditionLockPao = true;
    public bool isWarehouseInterest = false;
    public bool IsUnderAttack = false;

    public BuildingTipDatabase()
    {
        freeQueueTime = new BuildingTimeData();
        diamondQueueTime = new BuildingTimeData();
        trainingTime = new Dictionary<int, BuildingTimeData>();
        isTrainPaoDic = new Dictionary<int, int>();
        loardSkillTime = new Dictionary<int, BuildingTimeData>();
    }

    /// <summary>
    /// The icon follows the building state: "upgrade_arrow" for building or upgrading,
    /// "icon_delete" for removing, and empty otherwise. The free queue is checked first and returns
    /// on a match, so a building fills at most one slot. A building in neither queue changes
    /// nothing.
    /// </summary>
    public void SetBuildingTime(BuildingData buildingData)
    {
        string icon = string.Empty;
        if (buildingData.state == BuildingState.BUILDING_STATE_BUILDING || buildingData.state == BuildingState.BUILDING_STATE_UPGRADING)
        {
            icon = "upgrade_arrow";
        }
        else if (buildingData.state == BuildingState.BUILDING_STATE_REMOVING)
        {
            icon = "icon_delete";
        }

        BuildQueueData buildQueueData = DatabaseManager.BuildQueueDatabase.freeQueue;
        if (buildingData.id == buildQueueData.buildId)
        {
            freeQueueTime.icon = icon;
            // The start time is derived back from the end: endTime 1000 with totalTime 300 gives
            // startTime 700.
            freeQueueTime.startTime = buildingData.endTime - buildingData.totalTime;
            freeQueueTime.endTime = buildingData.endTime;
            return;
        }
        buildQueueData = DatabaseManager.BuildQueueDatabase.diamondQueue;
        if (buildingData.id == buildQueueData.buildId)
        {
            diamondQueueTime.icon = icon;
            diamondQueueTime.startTime = buildingData.endTime - buildingData.totalTime;
            diamondQueueTime.endTime = buildingData.endTime;
        }
    }

    public bool IsTechHelp(BuildingData buildingData)
    {
        // Four conditions must all hold: a Tech building, TechShare.isFree false, membership in an
        // alliance, and a positive task id. The result is then true only if
        // AllianceHelpShare.HasHelpId finds no entry for that id.
        if (buildingData.buildingType == eBuildingType.Tech && !TechShare.isFree && DatabaseManager.PlayerDatabase.IsJoinAlliance() && TechShare.timerTaskId > 0)
        {
            return !AllianceHelpShare.HasHelpId(TechShare.timerTaskId);
        }
        return false;
    }

    public bool IsBuildingHelp(BuildingData buildingData)
    {
        // Same test as IsTechHelp, but it uses the building's own timerTaskId; zero or negative
        // ids always return false.
        if (DatabaseManager.PlayerDatabase.IsJoinAlliance() && buildingData.timerTaskId > 0)
        {
            return !AllianceHelpShare.HasHelpId(buildingData.timerTaskId);
        }
        return false;
    }

    /// <summary>
    /// Leaves freeQueueTime, diamondQueueTime and expeditionTime unchanged, along with flags such
    /// as isSetWall, isWallRepair, isWallFire, isRecruitPao, isFreeWish and IsUnderAttack.
    /// </summary>
    public void Clear()
    {
        hospitalTime = null;
        techTime = null;
        trainingTime.Clear();
        isTrainPaoDic.Clear();
        loardSkillTime.Clear();
        onlineRewardTime = null;
        marketTime = null;
        isOnlineRewardPao = false;
        isHospitalPao = false;
        isTechPao = false;
        isRankPao = false;
        isRankIdlePao = false;
        isActivityRewardPao = false;
        isActivityIdlePao = false;
        isExpeditionLockPao = true;
        isRingFightOpen = false;
        isLocalRingFight = false;
        isCrossRingFight = false;
        isRankFightOpen = false;
        isRankFight = false;
    }
}
