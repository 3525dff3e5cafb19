/*
 * Keeps the countdown labels above one building in step with that building's state. Each Check
 * method follows the same rule. If the tip database says a timer applies (for construction, the
 * building's own end time), the method creates the label from the pool when first needed. It then
 * refreshes the label with SetData at a fixed offset under the building's transform. Otherwise it
 * destroys the label and nulls its field, so a later check can recreate it. Callers assign
 * buildingData before CheckBuilding and call Dispose to release every label.
 */
using UnityEngine;

public class BuildingTimeMgr {

    private Transform mTransform;//建筑transform
	public BuildingData buildingData;
	
	/// <summary>
	/// Shared tip data taken from DatabaseManager at construction; every Check method except
	/// CheckBuilding reads its timer data from here.
	/// </summary>
	private BuildingTipDatabase buildingTipDatabase;

	/// <summary>
	/// Each field holds at most one label, and null means that label is not shown.
	/// </summary>
	private BuildingTime buildingTime;
	private BuildingTime hospitalTime;	//医院
    private BuildingTime techTime;//科技院
    private BuildingTime trainingTime;//训练场
    private BuildingTime onlineRewardTime;//在线奖励
    private BuildingTime marketTime;//商会
    private BuildingTime dragonTime;  //龙巢
    private BuildingTime expeditionTime;  //远征士兵

    public BuildingTimeMgr(Transform transform)
    {
        this.mTransform = transform;
        buildingTipDatabase = DatabaseManager.BuildingTipDatabase;
    }

    public void Dispose()
    {
		// References are dropped first; DestroyCommonTime does not read them, so clearing them
		// before destroying the labels changes nothing.
		mTransform = null;
		buildingData = null;
		buildingTipDatabase = null;

		DestroyCommonTime(ref buildingTime);
		DestroyCommonTime(ref hospitalTime);
        DestroyCommonTime(ref techTime);
        DestroyCommonTime(ref trainingTime);
        DestroyCommonTime(ref onlineRewardTime);
        DestroyCommonTime(ref marketTime);
        DestroyCommonTime(ref dragonTime);
        DestroyCommonTime(ref expeditionTime);
    }

	//建筑时间
    public bool CheckBuilding()
    {
		// buildingData must be assigned before this call, because the constructor does not set it.
		if(buildingData.IsBusy)
        {
			// Remaining time; e.g. endTime 1000 and SysTime 990 give 10, so the label stays. At
			// exactly 0 it still shows, and only a negative value falls through to destroy it.
			int t = buildingData.endTime - DatabaseManager.SysTime;
			if (t >= 0)
            {
				if(buildingTime == null)
                {
					buildingTime = CreateCommonTime();
				}
				//判断是否在队列中
				BuildingTimeData buildingTimeData = DatabaseManager.BuildQueueDatabase.IsFreeQueue(buildingData.id) ? buildingTipDatabase.freeQueueTime : buildingTipDatabase.diamondQueueTime;
				buildingTime.SetData(buildingTimeData, mTransform, 0, -1.5f);
				// The result tells the caller whether a construction timer is now displayed.
				return true;
			}
		}
		
		DestroyCommonTime(ref buildingTime);
        return false;
    }

	//医院
    public void CheckHospital(bool isBuilding)
    {
		// The hospital timer is hidden while the building is under construction, so the two
		// labels, which share the same offset, are not shown together.
		if(buildingTipDatabase.hospitalTime != null && !isBuilding)
        {
			if(hospitalTime == null)
            {
				hospitalTime = CreateCommonTime();
			}
			hospitalTime.SetData(buildingTipDatabase.hospitalTime, mTransform, 0, -1.5f);
			return;
		}
		
		DestroyCommonTime(ref hospitalTime);
    }

    //科技院
    public void CheckTech()
    {
        if (buildingTipDatabase.techTime != null)
        {
            if (techTime == null)
            {
                techTime = CreateCommonTime();
            }
            techTime.SetData(buildingTipDatabase.techTime, mTransform, 0, -1.5f);
            return;
        }

        DestroyCommonTime(ref techTime);
    }

    //训练场
    public void CheckTraining(int bId)
    {
        // Training timers are keyed by building id, so each training ground shows only its own
        // entry.
        if (buildingTipDatabase.trainingTime.ContainsKey(bId))
        {
            if (trainingTime == null)
            {
                trainingTime = CreateCommonTime();
            }
            trainingTime.SetData(buildingTipDatabase.trainingTime[bId], mTransform, 0, -1.5f);
            return;
        }

        DestroyCommonTime(ref trainingTime);
    }

    //商会
    public void CheckMarket()
    {
        if (buildingTipDatabase.marketTime != null)
        {
            if (marketTime == null)
            {
                marketTime = CreateCommonTime();
            }
            marketTime.SetData(buildingTipDatabase.marketTime, mTransform, 0, -1.5f);
        }
        else
        {
            DestroyCommonTime(ref marketTime);
        }
    }

    //在线奖励
    public void CheckOnlineReward()
    {
        if (buildingTipDatabase.onlineRewardTime != null)
        {
            if (onlineRewardTime == null)
            {
                onlineRewardTime = CreateCommonTime();
            }
            onlineRewardTime.SetData(buildingTipDatabase.onlineRewardTime, mTransform, 0, -1.5f);
        }
        else
        {
            DestroyCommonTime(ref onlineRewardTime);
        }
    }

    //远征
    public void CheckExpedition() {
        if (buildingTipDatabase.expeditionTime != null) {
            if (expeditionTime == null) {
                expeditionTime = CreateCommonTime();
            }
            expeditionTime.SetData(buildingTipDatabase.expeditionTime, mTransform, 0, -1.5f);
        } else {
            DestroyCommonTime(ref expeditionTime);
        }
    }

    //创建通用时间
    private BuildingTime CreateCommonTime()
    {
		// Labels come from the pool named View and are parented to the scene UI layer rather than
		// to the building; SetData receives the building transform for placement.
		Transform parent = UIManager.Instance.GetLayer(UILayer.Scene);
		GameObject go = PoolManager.Instance.GetAtPool("View", "BuildingTimeItem", parent);

        return new BuildingTime(go);
    }

	//销毁通用时间
    private void DestroyCommonTime(ref BuildingTime time)
    {
        // Passing by ref lets this null the caller's field, which the Check methods rely on to
        // recreate the label later; a null field is ignored.
        if (time != null)
        {
            time.Dispose();
            time = null;
        }
    }

}
