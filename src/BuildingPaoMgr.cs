/*
 * Keeps the bubbles of one building, with at most one BuildingPao per BuildingPaoType in paoDic.
 * Each Check method tests a condition drawn from buildingData, BuildingTipDatabase, guide state or
 * shared statics. When the condition holds and no bubble of that type exists, it creates one; when
 * the condition fails, it destroys that type's bubble. buildingData is public and must be set
 * before any Check runs. Several bubbles pass their own Check method as the click callback, so a
 * click re-runs the check and drops the bubble once its condition has cleared. Dispose disposes
 * every bubble and clears all references.
 */
using System.Collections.Generic;
using UnityEngine;

using slg.protocol;

/// <summary>
/// 气泡管理类
/// </summary>
public class BuildingPaoMgr 
{
	/// <summary>
	/// Building transform that every bubble follows and positions itself against.
	/// </summary>
	private Transform mTransform;
	public BuildingData buildingData;
	private BuildingTipDatabase buildingTipDatabase;
	private Dictionary<BuildingPaoType, BuildingPao> paoDic;
	
	/// <summary>
	/// Id of the pending hospital-hint timer; -1 means none is scheduled.
	/// </summary>
	private int timerId = -1;
	
	public BuildingPaoMgr(Transform transform)
	{
		mTransform = transform;

		paoDic = new Dictionary<BuildingPaoType, BuildingPao>();
		buildingTipDatabase = DatabaseManager.BuildingTipDatabase;
	}

	/// <summary>
	/// Each bubble's Dispose unsubscribes its messages and returns it to the pool. After this,
	/// paoDic is null, so no Check method may be called again.
	/// </summary>
	public void Dispose()
	{
		if (paoDic != null)
		{
			foreach (BuildingPao pao in paoDic.Values)
			{
				// 这里会移除消息
				pao.Dispose();
			}
			paoDic.Clear();
			paoDic = null;
		}
		
		mTransform = null;
		buildingData = null;
		
		buildingTipDatabase = null;
	}
	
	#region 气泡逻辑
	/// <summary>
	/// 收集资源
	/// </summary>
	public void CheckHarvest()
	{
		// Three ways to qualify: a built building (level above 0) with resources to harvest
		// outside the guide, or guide step 207 on a GoldOre, or guide step 307 on a Sawmill.
		if ((buildingData.level > 0 && buildingData.IsHarvest && !GuideManager.Instance.IsGuide) 
		    || (buildingData.buildingType == eBuildingType.GoldOre && GuideManager.Instance.IsGuide && GuideManager.Instance.Id == 207) 
		    || (buildingData.buildingType == eBuildingType.Sawmill && GuideManager.Instance.IsGuide && GuideManager.Instance.Id == 307))
		{
			// An existing bubble is left as it is, with its data not refreshed, so repeated checks
			// neither duplicate nor rebuild it.
			if (!paoDic.ContainsKey(BuildingPaoType.ResHarvest))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.ResHarvest, pao);
				pao.SetData(buildingData,BuildingPaoType.ResHarvest, "harvest_frame", GetIcon(), string.Empty, mTransform, 1, new Vector3(0, 5, 0));
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.ResHarvest);
		}
	}
	
	/// <summary>
	/// Returns an empty string for building types other than the four ore and wood producers, and
	/// SetData then hides the icon.
	/// </summary>
	private string GetIcon()
	{
		string icon = string.Empty;
		switch (buildingData.buildingType)
		{
		case eBuildingType.GoldOre:
			icon = "ico_gold";
			break;
		case eBuildingType.IronOre:
			icon = "ico_ironOre";
			break;
		case eBuildingType.Quarry:
			icon = "ico_stone";
			break;
		case eBuildingType.Sawmill:
			icon = "ico_wood";
			break;
		}
		
		return icon;
	}
	
	/// <summary>
	/// 免费
	/// </summary>
	public void CheckFree()
	{
		// Only shown outside the guide. The building's own free speed-up comes before the tech
		// one, and when either is shown the method returns without touching the other bubble.
		if (!GuideManager.Instance.IsGuide)
		{
			if (buildingData.IsFree)
			{
				if (!paoDic.ContainsKey(BuildingPaoType.BuildFree))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.BuildFree, pao);
					pao.SetData(buildingData, BuildingPaoType.BuildFree, "harvest_frame", string.Empty, LanguageManager.Instance.GetLanguage("Free"), 
						mTransform, 1, new Vector3(0, 5, 0), CheckFree);
					
					// Runs only when the bubble is first created, closing the related views if
					// this building is the one being operated on.
					FreeCloseView();
				}
				return;
			}
			else if (buildingData.buildingType == eBuildingType.Tech && TechShare.isFree)
			{
				if (!paoDic.ContainsKey(BuildingPaoType.TechFree))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.TechFree, pao);
					pao.SetData(buildingData, BuildingPaoType.TechFree, "harvest_frame", string.Empty, LanguageManager.Instance.GetLanguage("Free"), 
						mTransform, 1, new Vector3(0, 5, 0), CheckFree);
					
					FreeCloseView();
				}
				return;
			}
		}

		// Reached when neither free case applies or the guide is running, so both free bubbles are
		// removed.
		DestroyPao(BuildingPaoType.BuildFree);
		DestroyPao(BuildingPaoType.TechFree);
	}

	/// <summary>
	/// 操练气泡
	/// </summary>
	public void CheckBarracks()
	{
		// The stored value is the time at which training ends. Example: stored 1000 with SysTime
		// 990 creates nothing and keeps any bubble, and SysTime 1000 creates it. The bubble is
		// destroyed only once the entry is gone.
		if (buildingTipDatabase.isTrainPaoDic.ContainsKey(buildingData.id))
		{
			if (DatabaseManager.SysTime >= buildingTipDatabase.isTrainPaoDic[buildingData.id])
			{
				if (!paoDic.ContainsKey(BuildingPaoType.Training))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.Training, pao);
					pao.SetData(buildingData, BuildingPaoType.Training, "harvest_frame", "ico_xunlianshouqu", string.Empty, mTransform, 1, new Vector3(0, 5, 0), null, 0.8f);
				
					// When the training bubble appears at guide step 410 on grid 9201, the guide
					// advances to its next step.
					if (GuideManager.Instance.Id == 410 && buildingData.gridId == 9201)
					{
						GuideManager.Instance.Next();
					}
				}
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.Training);
		}
	}
	
	/// <summary>
	/// 免费祈祷
	/// </summary>
	public void CheckFreePray()
	{
		// Needs the tip flag set, the building not busy and no guide running.
		if (buildingTipDatabase.isFreePrayPao && !buildingData.IsBusy && !GuideManager.Instance.IsGuide)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.FreePray))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.FreePray, pao);
				pao.SetData(buildingData, BuildingPaoType.FreePray, "harvest_frame", "cir_pray", string.Empty, mTransform, 1, new Vector3(0, 6, 0), null, 0.8f);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.FreePray);
		}
	}
	
	/// <summary>
	/// 免费经商次数
	/// </summary>
	public void CheckBusinessTimes()
	{
		// Also needs marketTime to be null in the tip database.
		if (buildingTipDatabase.isBusinessTimesPao && buildingTipDatabase.marketTime == null && !buildingData.IsBusy && !GuideManager.Instance.IsGuide)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.BusinessTimes))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.BusinessTimes, pao);
				pao.SetData(buildingData, BuildingPaoType.BusinessTimes, "harvest_frame", "cir_trading", string.Empty, mTransform, 1, new Vector3(0, 6, 0), null, 0.8f);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.BusinessTimes);
		}
	}
	
	/// <summary>
	/// Timer callback: it clears timerId first so CheckHospital can schedule again, then shows the
	/// injury hint only if no guide or hint is active and only the main view is open.
	/// </summary>
	private void SetHospitalWiz(int value)
	{
		TimerManager.Instance.Remove(timerId);
		timerId = -1;
		
		if (!GuideManager.Instance.IsGuide && !GuideManager.Instance.IsAccwiz && UIManager.Instance.OnlyMainViewShow())
		{
			GuideManager.Instance.SetAccwiz(GuideMsg.AccwizInjure);
		}
	}
	
	/// <summary>
	/// 医院气泡
	/// </summary>
	public void CheckHospital()
	{
		// The hospital bubble is suppressed while the building shows a free speed-up.
		if (buildingTipDatabase.isHospitalPao && !buildingData.IsFree)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.Hospital))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.Hospital, pao);
				pao.SetData(buildingData, BuildingPaoType.Hospital, "harvest_frame", "icon_cure", string.Empty, mTransform, 1, new Vector3(0, 5, 0), CheckHospital, 0.8f);
			}
			
			// Schedules the hint at most once at a time; timerId <= 0 means no timer is pending.
			// The same guide and view conditions are checked again when the timer fires.
			if (timerId <= 0 && !GuideManager.Instance.IsGuide && !GuideManager.Instance.IsAccwiz && UIManager.Instance.OnlyMainViewShow())
			{
				timerId = TimerManager.Instance.Add(SetHospitalWiz, 0.5f, 1, false);
			}
		}
		else
		{
			// Cancels any pending hint timer before removing the bubble.
			TimerManager.Instance.Remove(timerId);
			timerId = -1;
			DestroyPao(BuildingPaoType.Hospital);
		}
	}
	
	/// <summary>
	/// 加速帮助气泡
	/// </summary>
	public void CheckAllianceHelp()
	{
		// Only outside the guide. Building help is checked first and is skipped while the building
		// shows a free speed-up; tech help is the fallback, and when one is shown the other is
		// left untouched.
		if (!GuideManager.Instance.IsGuide)
		{
			if (!buildingData.IsFree && buildingTipDatabase.IsBuildingHelp(buildingData))
			{
				if (!paoDic.ContainsKey(BuildingPaoType.AllianceHelpBuilding))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.AllianceHelpBuilding, pao);
					pao.SetData(buildingData, BuildingPaoType.AllianceHelpBuilding, "harvest_frame", "ico_alliance_help", string.Empty, mTransform, 1, new Vector3(0, 5, 0), CheckAllianceHelp, 0.6f);
				}
				return;
			}
			else if (buildingTipDatabase.IsTechHelp(buildingData))
			{
				if (!paoDic.ContainsKey(BuildingPaoType.AllianceHelpTech))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.AllianceHelpTech, pao);
					pao.SetData(buildingData, BuildingPaoType.AllianceHelpTech, "harvest_frame", "ico_alliance_help", string.Empty, 
						mTransform, 1, new Vector3(0, 5, 0),CheckAllianceHelp, 0.6f);
				}
				return;
			}
		}
		
		DestroyPao(BuildingPaoType.AllianceHelpBuilding);
		DestroyPao(BuildingPaoType.AllianceHelpTech);
	}
	
	/// <summary>
	/// 在线奖励
	/// </summary>
	public void CheckOnlineReward()
	{
		if (buildingTipDatabase.isOnlineRewardPao && !GuideManager.Instance.IsGuide)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.OnlineReward))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.OnlineReward, pao);
				pao.SetData(buildingData, BuildingPaoType.OnlineReward, "harvest_frame", "icon_box1", string.Empty, mTransform, 1, new Vector3(0, 4, 0), CheckOnlineReward, 0.5f);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.OnlineReward);
		}
	}
	
	public void CheckRank()
	{
		if (buildingTipDatabase.isRankPao)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.Rank))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.Rank, pao);
				pao.SetData(buildingData, BuildingPaoType.Rank, "harvest_frame", "ico_diamond", string.Empty, mTransform, 1, new Vector3(0, 7.5f, 0));
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.Rank);
		}
	}
	
	public void CheckActivity()
	{
		if (buildingTipDatabase.isActivityRewardPao)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.Activity))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.Activity, pao);
				// Height follows the current age: age 1 or below gives 6, ages 2 to 5 give 18, and
				// above 5 gives 22. It is only computed when the bubble is created.
				float height = (AgeChangeShare.currentAge > 1 ? (AgeChangeShare.currentAge > 5 ? 22 : 18) : (6));
				pao.SetData(buildingData, BuildingPaoType.Activity, "harvest_frame", "icon_box1", string.Empty, mTransform, 1, new Vector3(0, height, 0), null, 0.5f);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.Activity);
		}
	}
	
	/// <summary>
	/// 远征锁气泡
	/// </summary>
	public void CheckExpeditionLock()
	{
		// Shown while the expedition lock flag is set, and its click shows the required castle
		// level.
		if (buildingTipDatabase.isExpeditionLockPao)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.ExpeditionLock))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.ExpeditionLock, pao);
				pao.SetData(buildingData, BuildingPaoType.ExpeditionLock, "harvest_frame", "icon_lock", string.Empty, mTransform, 1, new Vector3(0, 6, 0), null, 1);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.ExpeditionLock);
		}
	}
	
	/// <summary>
	/// 远征气泡
	/// </summary>
	public void CheckExpeditionUnLock()
	{
		// Uses the opposite of CheckExpeditionLock's flag, so when both are called only one of the
		// two bubbles exists.
		if (!buildingTipDatabase.isExpeditionLockPao)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.ExpeditionUnLock))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.ExpeditionUnLock, pao);
				pao.SetData(buildingData, BuildingPaoType.ExpeditionUnLock, "harvest_frame", "icon_expedition", string.Empty, mTransform, 1, new Vector3(0, 6, 0), null, 0.7f);
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.ExpeditionUnLock);
		}
	}
	
	/// <summary>
	/// 竞技场气泡
	/// </summary>
	public void CheckColiseum()
	{
		if (buildingTipDatabase.isRecruitPao)
		{
			// With the flag set, the bubble is allowed outside the guide or from guide step 701
			// onward; otherwise the method falls through to removal.
			if (!GuideManager.Instance.IsGuide || GuideManager.Instance.Id >= 701)
			{
				if (!paoDic.ContainsKey(BuildingPaoType.Coliseum))
				{
					BuildingPao pao = BuildingPao.Create();
					paoDic.Add(BuildingPaoType.Coliseum, pao);
					pao.SetData(buildingData, BuildingPaoType.Coliseum, "harvest_frame", "icon_hero", string.Empty, mTransform, 1, new Vector3(0, 9, 0), null, 0.32f);
				}
				return;
			}
		}
		DestroyPao(BuildingPaoType.Coliseum);
	}

    // 军械库气泡
	public void CheckArsenal()
	{
		// Whether gasoline can be collected from this building is decided by MechShare.
		if (MechShare.IsHarvestGasoline(buildingData))
		{
			if (!paoDic.ContainsKey(BuildingPaoType.Arsenal))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.Arsenal, pao);
				pao.SetData(buildingData, BuildingPaoType.Arsenal, "harvest_frame", "ico_gasoline", string.Empty, mTransform, 1, new Vector3(0, 6, 0));
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.Arsenal);
		}
	}
	
	/// <summary>
	/// 了望塔警报气泡
	/// </summary>
	public void CheckWatchTower()
	{
		// Exists only during guide steps 501 to 602 inclusive.
		if (GuideManager.Instance.IsGuide && GuideManager.Instance.Id >= 501 && GuideManager.Instance.Id <= 602)
		{
			if (!paoDic.ContainsKey(BuildingPaoType.WatchTowerWarning))
			{
				BuildingPao pao = BuildingPao.Create();
				paoDic.Add(BuildingPaoType.WatchTowerWarning, pao);
				pao.SetData(buildingData, BuildingPaoType.WatchTowerWarning, "harvest_frame", "ico_hint", string.Empty, mTransform, 1, new Vector3(0, 10, 0));
			}
		}
		else
		{
			DestroyPao(BuildingPaoType.WatchTowerWarning);
		}
	}
	
	/// <summary>
	/// Closes the building, cost-tip and buy-property views, but only when the building currently
	/// being operated on is this one.
	/// </summary>
	private void FreeCloseView()
	{
		if (DatabaseManager.BuildingDatabase.operateBuildID == buildingData.id)
		{
			if (UIManager.Instance.IsShow("BuildingView"))
			{
				UIManager.Instance.Hide("BuildingView");
			}
			if (UIManager.Instance.IsShow("CostTipView"))
			{
				UIManager.Instance.Hide("CostTipView");
			}
			if (UIManager.Instance.IsShow("BuyLackPropertyView"))
			{
				UIManager.Instance.Hide("BuyLackPropertyView");
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Does nothing when no bubble of that type exists; the entry is removed from the dictionary
	/// before the bubble is disposed.
	/// </summary>
	private void DestroyPao(BuildingPaoType type)
	{
		if (paoDic.ContainsKey(type))
		{
			BuildingPao pao = paoDic[type];
			paoDic.Remove(type);
			pao.Dispose();
		}
	}
}
