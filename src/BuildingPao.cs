/*
 * Shows a clickable bubble over a building in the scene UI layer. A bubble comes from Create,
 * which takes a pooled object. SetData then fills its background, icon and label and subscribes it
 * to camera, fight and main-view messages. For some bubble types it also registers the background
 * as a guide click target, and it places the bubble over the target transform. RecvMsg keeps the
 * bubble in place and switches its visibility as those messages arrive. OnPaoClick runs an action
 * picked by paoType and then the optional callback, and Dispose undoes the subscriptions and guide
 * registrations and hands the object to a pool.
 */
using System;

using UnityEngine;

using slg.protocol;

/// <summary>
/// 建筑气泡
/// </summary>
public class BuildingPao : MonoBehaviour, IMessage 
{
	private Transform mTransform;
	private GameObject mGameObject;

	private GameObject backObj;
	private Transform backTf;
	private UISprite backSp;
	private UISprite iconSp;
	private UILabel label;
	private TweenScale animTweenScale;

	/// <summary>
	/// Transform the bubble follows; while it is null, SetPosition leaves the bubble where it is.
	/// </summary>
	private Transform target;
	public BuildingData buildingData;
	private BuildingPaoType paoType;
	/// <summary>
	/// World-space offset added to the target's position before converting to UI coordinates.
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Value of Time.realtimeSinceStartup at the last accepted click, used by OnPaoClick to drop
	/// clicks that come less than one second apart.
	/// </summary>
	private float lastHitTime;
	private Action clickCallback;
	
	/// <summary>
	/// Caches the child widgets and puts the bubble under the Scene UI layer; the prefab must
	/// contain "Anim", "Anim/Background", "Anim/Icon" and "Anim/Label". Both the background and the
	/// icon send clicks to OnPaoClick, so either can be tapped.
	/// </summary>
	void Awake()
	{
		mGameObject = this.gameObject;
		mTransform = this.transform;
		UIManager.Instance.AddChild(mTransform, UILayer.Scene);

		animTweenScale = mTransform.Find("Anim").GetComponent<TweenScale>();
		backTf = mTransform.Find("Anim/Background");
		backObj = backTf.gameObject;
		backSp = backTf.GetComponent<UISprite>();
		iconSp = mTransform.Find("Anim/Icon").GetComponent<UISprite>();
		label = mTransform.Find("Anim/Label").GetComponent<UILabel>();
		UIEventListener.Get(backObj).onClick = OnPaoClick;
		UIEventListener.Get(iconSp.gameObject).onClick = OnPaoClick;
	}

	/// <summary>
	/// Takes a "BuildingPao" object from the pool and adds a BuildingPao component to it; the
	/// bubble has no content or position until SetData is called.
	/// </summary>
	public static BuildingPao Create()
	{
		GameObject obj = PoolManager.Instance.GetAtPool("View", "BuildingPao");
		return obj.AddComponent<BuildingPao>();
	}
	
	#region IMessage implementation
	/// <summary>
	/// Camera changes move the bubble; the other two messages switch it on or off using the flag in
	/// data[0].
	/// </summary>
	public void RecvMsg (int cmd, params object[] data)
	{
		// Matrix变化消息
		if (cmd == MsgCMD.CameraChange)				
		{
			SetPosition();
		}
		
		// 战斗
		else if (cmd == MsgCMD.FightOperate)
		{
			// A fight flag of 1 hides the bubble, and any other value shows it.
			int index = Convert.ToInt32(data[0]);
			mGameObject.SetActive(index == 1 ? false : true);
		}
		
		// Main界面隐藏及显示
		else if (cmd == MsgCMD.ShowOrHideMainView)
		{
			// Visible if MainView is shown or the flag is 1; for example, flag 0 while MainView is
			// hidden hides the bubble.
			int index = Convert.ToInt32(data[0]);
			mGameObject.SetActive(UIManager.Instance.IsShow("MainView") || index == 1 ? true : false);
		}
	}
	#endregion
	
	/// <summary>
	/// An empty background, icon or text hides that part. bgScale sets the background's x and y
	/// scale even when the background is hidden, and iconScale only applies when an icon is given.
	/// </summary>
	public void SetData(BuildingData buildingData, BuildingPaoType paoType, 
                                string background, string icon, string text, 
                                Transform target, float bgScale, Vector3 offset, 
                                Action clickCallback = null, float iconScale = 1)
	{
		this.buildingData = buildingData;
		this.paoType = paoType;
		this.target = target;
		this.offset = offset;
		this.clickCallback = clickCallback;
		
		// 气泡
		if (string.IsNullOrEmpty(background))
		{
			backSp.gameObject.SetActive(false);
		}
		else
		{
			backSp.spriteName = background;
			backSp.MakePixelPerfect();
			backSp.gameObject.SetActive(true);
		}
		// Only x and y are replaced; the background's z scale is kept.
		Vector3 backScale = backTf.localScale;
		backScale.x = bgScale;
		backScale.y = bgScale;
		backTf.localScale = backScale;
		
		// 图标
		if (string.IsNullOrEmpty(icon))
		{
			iconSp.gameObject.SetActive(false);
		}
		else
		{
			// Icons whose names start with "cir_" (the manager passes "cir_pray" and
			// "cir_trading") come from atlas Main2, and all others come from Main0.
			if (icon.StartsWith("cir_"))
			{
				iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
			}
			else
			{
				iconSp.atlas = ResourceManager.Instance.GetAtlas("Main0", "Main0");
			}
			iconSp.spriteName = icon;
			iconSp.MakePixelPerfect();
			iconSp.gameObject.SetActive(true);
			
			iconSp.transform.localScale = Vector3.one * iconScale;
		}
		
		// 文字
		if (string.IsNullOrEmpty(text))
		{
			label.gameObject.SetActive(false);
		}
		else
		{
			label.text = text;
			label.gameObject.SetActive(true);
		}
		
		// 坐标系同步
		Message.Instance.Add(MsgCMD.CameraChange, this);
		
		// 战斗
		Message.Instance.Add(MsgCMD.FightOperate, this);
		
		// Main界面隐藏及显示
		Message.Instance.Add(MsgCMD.ShowOrHideMainView, this);
		
		// Positions the bubble right away so it appears in place before the next camera-change
		// message.
		SetPosition();
		
		// 缩一小下
		mTransform.localScale = Vector3.one * 0.9f;
		
		// 四种气泡比较特殊，有新手相关要点击来继续
		if (paoType == BuildingPaoType.ResHarvest)
		{
			// Registering backObj with OnPaoClick lets the guide trigger the bubble's click.
			// Dispose removes the same keys by paoType, so paoType must stay the same between
			// SetData and Dispose.
			GuideManager.Instance.Add(GuideMsg.HarvestGetRes, backObj, OnPaoClick);
			GuideManager.Instance.Add(GuideMsg.HarvestGetResWood, backObj, OnPaoClick);
		}
		else if (paoType == BuildingPaoType.Training)
		{
			GuideManager.Instance.Add(GuideMsg.AutoTrain, backObj, OnPaoClick);
		}
		else if (paoType == BuildingPaoType.ExpeditionUnLock || paoType == BuildingPaoType.ExpeditionLock)
		{
			GuideManager.Instance.Add(GuideMsg.ExpeditionCarGo, backObj, OnPaoClick);
		}
		else if (paoType == BuildingPaoType.Coliseum)
		{
			GuideManager.Instance.Add(GuideMsg.ColiseumRecruit, backObj, OnPaoClick);
		}

		SetAnim(paoType);
	}

	/// <summary>
	/// The scale tween runs only for OnlineReward bubbles; every other type turns it off. Nothing
	/// happens if the "Anim" object has no TweenScale.
	/// </summary>
	private void SetAnim(BuildingPaoType type)
	{
		if (animTweenScale != null)
		{
			if (type == BuildingPaoType.OnlineReward)
			{
				animTweenScale.enabled = true;
			}
			else
			{
				animTweenScale.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Mirrors SetData: it removes the same guide keys for the same paoType and the three message
	/// subscriptions, detaches the bubble from the UI layer, and puts the object in the
	/// "BuildingViewPao" pool. The references are cleared afterwards.
	/// </summary>
	public void Dispose()
	{
		// 四种气泡比较特殊，有新手相关要点击来继续
		if (paoType == BuildingPaoType.ResHarvest)
		{
			GuideManager.Instance.Remove(GuideMsg.HarvestGetRes);
			GuideManager.Instance.Remove(GuideMsg.HarvestGetResWood);
		}
		else if (paoType == BuildingPaoType.Training)
		{
			GuideManager.Instance.Remove(GuideMsg.AutoTrain);
		}
		else if (paoType == BuildingPaoType.ExpeditionUnLock || paoType == BuildingPaoType.ExpeditionLock)
		{
			GuideManager.Instance.Remove(GuideMsg.ExpeditionCarGo);
		}
		else if (paoType == BuildingPaoType.Coliseum)
		{
			GuideManager.Instance.Remove(GuideMsg.ColiseumRecruit);
		}
		
		Message.Instance.Remove(MsgCMD.CameraChange, this);
		Message.Instance.Remove(MsgCMD.FightOperate, this);
		Message.Instance.Remove(MsgCMD.ShowOrHideMainView, this);
		UIManager.Instance.RemoveChild(mTransform);
		
		target = null;
		buildingData = null;
		
		PoolManager.Instance.AddToPool("BuildingViewPao", mGameObject);
		mGameObject = null;
		mTransform = null;
	}
	
	/// <summary>
	/// Converts the target's world position plus offset to UI space; with offset (0,5,0), the
	/// bubble sits five units above the target's origin.
	/// </summary>
	private void SetPosition()
	{
		if (target != null)
		{
			mTransform.position = GameUtils.World2UIPosition(target.position + offset);
		}
	}
	
	/// <summary>
	/// Guide-driven clicks come through here as well, so they go through the same one-second
	/// throttle.
	/// </summary>
	private void OnPaoClick(GameObject obj)
	{
		// Example: with the last accepted click at 10.2 s, a click at 10.9 s is ignored, and a
		// click at 11.3 s is accepted.
		if (Time.realtimeSinceStartup - lastHitTime < 1)
		{
			return;
		}
		lastHitTime = Time.realtimeSinceStartup;
		
		SoundManager.Instance.PlaySound(301);
		
		BuildingTipDatabase db = DatabaseManager.BuildingTipDatabase;
		
		switch (paoType)
		{
		// 走收集气泡逻辑
		case BuildingPaoType.ResHarvest:
			// During guide step 207 for a GoldOre, or step 307 for a Sawmill, this sends a
			// HarvestRes message for this building instead of the one-key collect. Both conditions
			// match the guide branch in BuildingPaoMgr.CheckHarvest.
			if ((buildingData.buildingType == eBuildingType.GoldOre && GuideManager.Instance.IsGuide && GuideManager.Instance.Id == 207) ||
		                (buildingData.buildingType == eBuildingType.Sawmill && GuideManager.Instance.IsGuide && GuideManager.Instance.Id == 307))
			{
				// Gold is the default, and only a Sawmill switches it to Wood.
				eProperty type = eProperty.Gold;
				if (buildingData.buildingType == eBuildingType.Sawmill)
				{
					type = eProperty.Wood;
				}
				Message.Instance.Send(MsgCMD.HarvestRes, buildingData.gridId, 100, buildingData.MaxResNum, type, 0, false);
			}
			else
			{
				DatabaseManager.BuildingResDatabase.OneKeyCollect();
			}
			break;
			
		// 跳转到医院页面
	   case BuildingPaoType.Hospital:
			UIManager.Instance.ShowLua("HospitalView");
			break;
			
		case BuildingPaoType.Tech:
			// Clears the tech-bubble flag in the tip database before sending SpeedTech with this
			// building's gridId.
			db.isTechPao = false;
			Message.Instance.Send(MsgCMD.SpeedTech, buildingData.gridId);
			break;
			
		case BuildingPaoType.Training:
			LuaUtils.CallFunction("LuaSender", "TrainDoneRequest", buildingData.id);
			break;
			
			// 联盟帮助建筑
		case BuildingPaoType.AllianceHelpBuilding:
			// The help type depends on the building's state: REMOVE while it is being removed,
			// otherwise TIMERTASK.
			AllianceHelpShare.SendAllianceHelpRequest(
				buildingData.timerTaskId, 
				buildingData.state == slg.protocol.BuildingState.BUILDING_STATE_REMOVING ? (int)slg.protocol.HelpRequestType.ALLIANCE_HELP_REMOVE : (int)slg.protocol.HelpRequestType.ALLIANCE_HELP_TIMERTASK);
			break;
			
		case  BuildingPaoType.AllianceHelpTech:
			// Uses the research timer id kept in TechShare, not one from buildingData.
			AllianceHelpShare.SendAllianceHelpRequest(
				TechShare.timerTaskId, 
				(int)slg.protocol.HelpRequestType.ALLIANCE_HELP_RESEARCH);
			break;
			
		case BuildingPaoType.BuildFree:
			DatabaseManager.BuildingDatabase.BuildingSpeedUpRequest(buildingData, TimerTaskSpeedUpType.FREE);
			break;
			
		case BuildingPaoType.TechFree:
			Client.Instance.ClientSender.TimerTaskSpeedUpRequest(TechShare.timerTaskId, TimerTaskSpeedUpType.FREE, null);
			break;
			
		case BuildingPaoType.Rank:
			UIHelper.OpenRank();
			break;
			
		case BuildingPaoType.OnlineReward:
			OnlineRewardShare.OnlineRewardRequest();
			break;
		
		case BuildingPaoType.ExpeditionLock:
            // The unlock age is read from the player's "expeditionUnlockAge" parameter; int.Parse
            // throws if that value is null or not a whole number.
            int age = int.Parse(DatabaseManager.PlayerDatabase.GetParameter("expeditionUnlockAge"));
			UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("NeedCastleLevel"), age));
			break;
			
		case BuildingPaoType.ExpeditionUnLock:
			UIManager.Instance.ShowLua("ExpeditionView");
			break;
			
		case BuildingPaoType.Arsenal:
			LuaUtils.CallFunction("LuaSender", "GasolineReapRequest");
			break;
			
		case BuildingPaoType.Coliseum:
			UIManager.Instance.ShowLua("WineMainView", UILayer.Default, true, true);
			break;

        // 免费信仰气泡
        case BuildingPaoType.FreePray:
            Message.Instance.Send(MsgCMD.BuildingClickFree, buildingData);
            UIManager.Instance.ShowLua("PrayView", UILayer.Default, false);
            break;

        // 商道气泡
        case BuildingPaoType.BusinessTimes:
            UIManager.Instance.ShowLua("MarketView");            
            break;
		}
		
		// Runs after every accepted click, whatever the type. The manager passes its own Check
		// methods here so that a click re-evaluates the bubble.
		if (clickCallback != null)
		{
			clickCallback();
		}
	}
}
