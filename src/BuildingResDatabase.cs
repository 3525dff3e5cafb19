/*
 * Caches per-building resource data received as ResourceBuildingDTO objects, keyed by building id,
 * and pushes each one into the matching BuildingData. Harvest and speed-up requests go out through
 * Client.Instance.ClientSender. The reply handlers look the building up again by id before
 * touching the UI, so a building that is no longer in BuildingDatabase is skipped silently. Skill
 * harvest takes two steps: UseSkillHarvest records the request and may switch to the castle scene,
 * and a later call moves the camera, after which PlaySkillHarvest posts one message per idle
 * resource building.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

public class BuildingResDatabase
{
    /// <summary>
    /// Keyed by buildingId; an id that is set twice keeps only the last DTO.
    /// </summary>
    Dictionary<int, ResourceBuildingDTO> resourceDic;
    /// <summary>
    /// Set by UseSkillHarvest while a skill harvest waits for the castle scene, and cleared once
    /// the camera move has started.
    /// </summary>
    public bool isSkillHarvest;
    public int harvestHour;

    public BuildingResDatabase()
    {
        resourceDic = new Dictionary<int, ResourceBuildingDTO>();
    }

    /// <summary>
    /// Upserts every DTO in list order, so a duplicate buildingId in the same list ends with the
    /// later entry. A DTO whose building is not in BuildingDatabase is still cached but is not
    /// pushed to any BuildingData. A null list throws on Count.
    /// </summary>
    public void SetResBuilding(List<ResourceBuildingDTO> list)
    {
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            ResourceBuildingDTO resource = list[i];
            resourceDic[resource.buildingId] = resource;
            BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByBid(resource.buildingId);
            if (buildingData != null)
            {
                buildingData.SetResource(resource);
            }
        }
    }

    public void RemoveResBuilding(int buildingId)
    {
        resourceDic.Remove(buildingId);
    }

    public ResourceBuildingDTO GetResBuilding(int buildingId)
    {
        ResourceBuildingDTO resBuilding = null;
        resourceDic.TryGetValue(buildingId, out resBuilding);
        return resBuilding;
    }

    /// <summary>
    /// Sends one reap request per building returned by GetHarvestResBuildings, or nothing when that
    /// list is empty; each result arrives separately through ResourceBuildingReapResponse.
    /// </summary>
    public void OneKeyCollect()
    {
        List<BuildingData> list = DatabaseManager.BuildingDatabase.GetHarvestResBuildings();
        for (int i = 0; i < list.Count; i++)
        {
            ResourceBuildingReapRequest(list[i]);
        }
    }

    public void ResourceBuildingReapRequest(BuildingData buildingData)
    {
        Client.Instance.ClientSender.ResourceBuildingReapRequest(buildingData.id);
    }

    public void ResourceBuildingReapResponse(ResourceBuildingReapResponse res)
    {
        BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByBid(res.buildingId);
        if (buildingData != null)
        {
            // Sets showResTime to 300 seconds (5 * 60) past the current realtimeSinceStartup
            // value.
            buildingData.showResTime = Time.realtimeSinceStartup + 5 * 60;
            int doubleRatio = 0;
            bool isSkillHarvest = false;
            // The harvest message is posted only when a positive amount was added; a zero or
            // negative value updates showResTime but shows nothing. The doubling ratio and skill
            // flag sent with it are the local zero and false.
            if (res.resourcrAdd.value > 0)
            {
                Message.Instance.Send(MsgCMD.HarvestRes, buildingData.gridId, (int)res.resourcrAdd.value, buildingData.MaxResNum, (eProperty)res.resourcrAdd.type, doubleRatio, isSkillHarvest);
            }
        }
    }

    public void ResourceBuildingSpeedUpResponse(int buildingId)
    {
        BuildingData buildingData = DatabaseManager.BuildingDatabase.GetBuildingByBid(buildingId);
        if (buildingData != null)
        {
            UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("IncreaseComplete"), buildingData.name), true);
        }
    }

    /// <summary>
    /// With state true outside the castle scene, it stores harvestHour, sets the flag, switches
    /// scene and returns, so the camera move waits for a later call. With state true inside the
    /// castle, it falls straight through and starts the move now. With state false, it acts only if
    /// a request is pending.
    /// </summary>
    public void UseSkillHarvest(bool state, int harvestHour)
    {
        if (state)
        {
            this.harvestHour = harvestHour;
            isSkillHarvest = true;
            if (Global.sceneFSM.State != SceneState.Castle)
            {
                Global.sceneFSM.State = SceneState.Castle;
                return;
            }
        }
        if (isSkillHarvest)
        {
            isSkillHarvest = false;
            SceneController ctrl = Global.sceneCtrl;
            if (ctrl != null)
            {
                // PlaySkillHarvest runs as the MoveTo callback, once the camera has moved to this
                // fixed castle position.
                ctrl.MoveTo(new Vector3(23f, 0f, -28f), PlaySkillHarvest, 6f);
            }
        }
    }

    void PlaySkillHarvest()
    {
        List<BuildingData> buildingList = DatabaseManager.BuildingDatabase.GetBuildings();
        for (int i = 0, count = buildingList.Count; i < count; i++)
        {
            BuildingData buildingData = buildingList[i];
            // Only idle buildings of the four resource types post a message, each with its own
            // property; every other type or state is skipped.
            if (buildingData.state == BuildingState.BUILDING_STATE_IDLE)
            {
                if (buildingData.buildingType == eBuildingType.GoldOre)
                {
                    Message.Instance.Send(MsgCMD.UseSkillHarvest, buildingData.gridId, eProperty.Gold);
                }
                else if (buildingData.buildingType == eBuildingType.Sawmill)
                {
                    Message.Instance.Send(MsgCMD.UseSkillHarvest, buildingData.gridId, eProperty.Wood);
                }
                else if (buildingData.buildingType == eBuildingType.Quarry)
                {
                    Message.Instance.Send(MsgCMD.UseSkillHarvest, buildingData.gridId, eProperty.Stone);
                }
                else if (buildingData.buildingType == eBuildingType.IronOre)
                {
                    Message.Instance.Send(MsgCMD.UseSkillHarvest, buildingData.gridId, eProperty.Iron);
                }
            }
        }
    }

    public void Increase(BuildingData buildingData, bool isDiamond)
    {
        if (isDiamond)
        {
            string title = LanguageManager.Instance.GetLanguage("SpeedUpResTitle");
            string info = string.Format(LanguageManager.Instance.GetLanguage("SpeedUpResInfo"), 1, buildingData.name);
            // The diamond cost scales with level: a level 5 building costs 10 diamonds.
            int diamond = buildingData.level * 2;
            System.Action cb = delegate
            {
                // The diamond path always sends item id 0, and the request goes out only if the
                // player confirms in the cost tip.
                Client.Instance.ClientSender.ResourceBuildingSpeedUpRequest(buildingData.id, isDiamond, 0);
            };
            UIHelper.CostResTip(title, info, diamond, cb, 1000300);
        }
        else
        {
            // The view receives the callback and the building; the callback sends the request with
            // whichever item id the view passes back.
            UIManager.Instance.Show("ItemIncreaseView", new object[2] { new System.Action<int>((int itemId) =>
            {
                Client.Instance.ClientSender.ResourceBuildingSpeedUpRequest(buildingData.id, isDiamond, itemId);
            }), buildingData });
        }
    }

    public void Clear()
    {
        resourceDic.Clear();
    }
}
