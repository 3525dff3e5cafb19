/*
 * Drives one battle scene. It owns either a BattleRecord for replays, when the database's IsRecord
 * is set, or a live BattleService, plus a BattleClient for visuals, and it reacts to battle
 * messages sent through Message.Instance. The constructor registers for seven commands and calls
 * Enable, so the record or service and the client exist before InitBattle feeds them start data
 * and the scene callback; BattleStart then arrives as a message. FixedUpdate advances the
 * simulation with fixed steps while Update advances the client with frame time. Replays and
 * formation previews rebuild everything through Disable, Enable and InitBattle, and Dispose
 * unregisters every command and clears shared battle data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

public class BattleLogic : IMessage
{
	private Transform armyContainer;
	private Transform bulletContainer;
	private Transform effectContainer;
	private SteerParams steerDebug;
	private Action<bool, bool, Vector3> setSceneFunction;
	private Action<bool> setEndSceneFunction;
	private BattleService battleService;
	private BattleRecord battleRecord;
	private BattleClient battleClient;
	private BattleDatabase database;

	public BattleLogic(Transform armyContainer, Transform bulletContainer, Transform effectContainer, SteerParams steerDebug, Action<bool, bool, Vector3> setSceneFunction, Action<bool> SetEndSceneFunction)
	{
		this.armyContainer = armyContainer;
		this.bulletContainer = bulletContainer;
		this.effectContainer = effectContainer;
		this.steerDebug = steerDebug;
		this.setSceneFunction = setSceneFunction;
		this.setEndSceneFunction = SetEndSceneFunction;

		// 注册更新方法
		Message.Instance.Add(BattleMsgCMD.BattleStart,					this);
		Message.Instance.Add(BattleMsgCMD.SetBattleSpeed,					this);
		Message.Instance.Add(BattleMsgCMD.ReplayBattle,				this);
		Message.Instance.Add(BattleMsgCMD.ShowFormation,		this);
		Message.Instance.Add(MsgCMD.AddEffectToScene,		this);
		Message.Instance.Add(MsgCMD.AddSoundEffect,				this);
		Message.Instance.Add(BattleMsgCMD.ForceEndBattle,				this);

		// Captured once here; Enable, InitBattle, ShowView and every message handler read the
		// IsRecord flag and scene type from this same object.
		database = DatabaseManager.BattleDatabase;
		Enable();
	}

	public BattleService BattleServerMgr
	{
        get { return battleService; }
	}

	/// <summary>
	/// Builds exactly one of BattleRecord or BattleService depending on IsRecord, then a fresh
	/// BattleClient; the other field stays null, which is what FixedUpdate and Disable test to know
	/// which one to tick or release.
	/// </summary>
	public void Enable()
	{
		if (database.IsRecord)
		{
			battleRecord = new BattleRecord();
		}
		else
		{
			battleService = new BattleService();
			battleService.Init(steerDebug);
		}

		battleClient = new BattleClient();
		battleClient.Init(armyContainer, effectContainer, bulletContainer);
	}

	/// <summary>
	/// Needs Enable to have run with the same IsRecord value, since it calls into battleRecord or
	/// battleService without a null check; both branches pass BattleEnd as the finish callback,
	/// binding to the overload that takes BattleEndStatData.
	/// </summary>
	public void InitBattle()
	{
		if (database.IsRecord)
		{
			battleRecord.InitBattle(database.battleRecord, BattleEnd);
		}
		else
		{
            BattleStartData startData = new BattleStartData()
            {
                bossHp = database.bossHp,
            };
			battleService.InitBattle(BattleGlobalData.Instance, startData, BattleEnd);
		}

		if (setSceneFunction != null)
		{
			// Example: with myTeam Right and isLogicSwop false the view is rotated even when
			// IsRotateScene is false; with isLogicSwop true only IsRotateScene decides.
			bool rotateView = database.IsRotateScene() || (BattleGlobalData.Instance.myTeam == eUnitTeam.Right && !database.isLogicSwop);
			setSceneFunction(rotateView, database.IsShowWall(), database.CameraPosition());
        }
	}

	public void ShowView(EmbattleMgr embattleMgr = null)
	{
        // Guide battles open no view here at all; the remaining checks are ordered, so a
        // check-troop or spy scene opens its own view even when IsRecord is also set.
        if (database.sceneType == BattleSceneType.BattleGuide)
        {
            return;
        }
        if (database.sceneType == BattleSceneType.CheckTroop_Reinforce 
			|| database.sceneType == BattleSceneType.CheckTroop_March 
			|| database.sceneType == BattleSceneType.Millitary_Mass 
			|| database.sceneType == BattleSceneType.CheckTroop_AlliStation
			|| database.sceneType == BattleSceneType.CheckTroop_Imperial
			|| database.sceneType == BattleSceneType.CheckTroop_War
			|| database.sceneType == BattleSceneType.CheckTroop_SmallImperial)
		{
            // 查看部队，目前有几个入口
            UIManager.Instance.ShowLua("SeeFormationView", UILayer.Default, false, database.seeingmarchId);
		}
        else if (database.sceneType == BattleSceneType.Spy)
        {
            // 侦察战报
            UIManager.Instance.ShowLua("SpyFormationView", UILayer.Default, false, database.seeingmarchId);
        }
		else if (database.IsRecord)
		{
			// 回放战斗
            if (database.sceneType != BattleSceneType.Normal)
            {
                // Replays of any scene type other than Normal also get BattleByoyomiView on the
                // popup layer above the playback view.
                UIManager.Instance.ShowLua("BattlePlaybackView", UILayer.Default, false, database.battleId, database.reportId);
                UIManager.Instance.ShowLua("BattleByoyomiView", UILayer.Pupop, false);
            }
            else
            {
                UIManager.Instance.ShowLua("BattlePlaybackView", UILayer.Default, false, database.battleId, database.reportId);
            }
		}
		else
		{
			// 战斗前懟
			UIManager.Instance.ShowLua("EmbattleView", UILayer.Default);

			// embattleMgr is optional; ReplayBattle calls ShowView without one, so a live replay
			// shows EmbattleView without reopening embattle.
			if (embattleMgr != null)
			{
                embattleMgr.OpenEmbattle();
			}
		}
	}

	// 战斗结束
	private void BattleEnd(BattleEndStatData statData)
	{
		// The bool overload runs first, so the end scene and result views are handled before the
		// test tip or the next guide step.
		BattleEnd(statData.isWin);

        if (database.sceneType == BattleSceneType.TestBattle || database.sceneType == BattleSceneType.TestMonster)
        {
            UIHelper.Tip(statData.isWin ? "攻击方胜利" : "防守方胜利", true);
        }
        else if (database.sceneType == BattleSceneType.BattleGuide)
        {
            GuideManager.Instance.Next();
        }
	}

    // 战斗结束
    private void BattleEnd(bool isWin)
    {
        // Only a win calls setEndSceneFunction; ArmyRestraintInfoView is hidden on both outcomes.
        if (isWin)
        {
            // 战斗胜利
            if (setEndSceneFunction != null)
            {
                setEndSceneFunction(database.IsShowWall());
                
            }
        }

        UIManager.Instance.Hide("ArmyRestraintInfoView");

        if (database.sceneType == BattleSceneType.Normal 
			|| database.sceneType == BattleSceneType.Report_RingFight 
			|| database.sceneType == BattleSceneType.Report_RankFight)
		{
            UIManager.Instance.ShowLua("BattleResoultView", UILayer.Default, false, database.reportId, database.battleId);
		}
		else if (database.IsRecord)
		{
            // The replay view is swapped in from a timer callback, which checks the scene state
            // again because it can change between scheduling and firing.
            TimerManager.Instance.Add((value) =>
            {
                if (Global.sceneFSM.State == SceneState.Battle)
                {
                    UIManager.Instance.Hide("BattlePlaybackView");
                    UIManager.Instance.ShowLua("BattleReplayView", UILayer.Default);
                }
            }, 0.7f, 1);
		}
	}

	private void SetBattleSpeed(double timeScale)
	{
		// Time.timeScale is global in Unity, so this speed applies to everything else using scaled
		// time too; Disable and ForceEndBattle set it back to 1.
		Time.timeScale = (float)timeScale;

		// 发送战斗加倍速事件
		Message.Instance.Send(BattleMsgCMD.ShowBattleSpeed, timeScale);
	}

	/// <summary>
	/// Tears down and rebuilds the record or service and the client from the same database, so the
	/// battle is set up again from its start data before the view is reopened.
	/// </summary>
	private void ReplayBattle()
	{
		Disable();
		Enable();
		InitBattle();

		ShowView();
	}

	private void ShowFormation(long marchId, bool isLeft)
	{
		// Shared global data is cleared before the lookup, so it is already empty when a missing
		// formation makes the method log and return.
		BattleGlobalData.Instance.Clear();

		MarchFormationDTO formationDTO = database.GetShowFormation(marchId);

        if (formationDTO == null)
        {
            GameUtils.LogError("data null");
            return;
        }
		BattleGlobalData.Instance.SetActorFormation(formationDTO.formation, isLeft);

		Disable();
		Enable();
		InitBattle();
	}

	public void FixedUpdate()
	{
		// Only one of these is non-null after Enable; both receive fixedDeltaTime, so each
		// simulation step gets the same fixed interval.
		if (battleRecord != null)
		{
            battleRecord.OnUpdate(Time.fixedDeltaTime);
        }
		if (battleService != null)
		{
            battleService.OnUpdate(Time.fixedDeltaTime);
		}
	}

	public void Update()
	{
		if (battleClient != null)
		{
            // 为了平滑使用帧时间
            battleClient.OnUpdate(Time.deltaTime);
		}
	}

	public void Disable()
	{
		if (battleRecord != null)
		{
			battleRecord.Dispose();
			battleRecord = null;
        }

		if (battleService != null)
		{
			battleService.Dispose();
			battleService = null;
        }

		if (battleClient != null)
		{
			battleClient.Dispose();
			battleClient = null;
		}

        // Restores normal speed so a sped-up battle does not leave the global time scale raised
        // after teardown.
        SetBattleSpeed(1);
	}

	// 退出，自动释放所有资源
	public void Dispose()
	{
		// Disable runs first so the record, service and client are released before the handlers
		// and shared data go away, after which no commands are routed here.
		Disable();

		// 注销更新方法
		Message.Instance.Remove(BattleMsgCMD.BattleStart,				this);
		Message.Instance.Remove(BattleMsgCMD.SetBattleSpeed,				this);
		Message.Instance.Remove(BattleMsgCMD.ReplayBattle,				this);
		Message.Instance.Remove(BattleMsgCMD.ShowFormation,		this);
		Message.Instance.Remove(MsgCMD.AddEffectToScene,	this);
		Message.Instance.Remove(MsgCMD.AddSoundEffect,			this);
		Message.Instance.Remove(BattleMsgCMD.ForceEndBattle,			this);

		armyContainer = null;
		bulletContainer = null;
		effectContainer = null;
		steerDebug = null;
		BattleGlobalData.Instance.Clear();

        if (database != null)
        {
            database.ClearBattleSceneData();
            database = null;
        }
	}

    #region IMessage

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == BattleMsgCMD.BattleStart)
        {
            // 开始战斗
            if (database.IsRecord)
            {
                battleRecord.BattleStart();
            }
            else
            {
                battleService.BattleStart();
                // BattleMainView is opened only for live battles; replays keep the playback view
                // opened by ShowView.
                UIManager.Instance.ShowLua("BattleMainView", UILayer.Default);
            }
            battleClient.BattleStart();
        }
        else if (cmd == BattleMsgCMD.SetBattleSpeed)
        {
            // 设置战斗速度
            SetBattleSpeed(Convert.ToDouble(data[0]));
        }
        else if (cmd == BattleMsgCMD.ReplayBattle)
        {
            // 战斗重播
            ReplayBattle();
        }
        else if (cmd == BattleMsgCMD.ShowFormation)
        {
            // 炫耀阵型
            ShowFormation(Convert.ToInt64(data[0]), Convert.ToBoolean(data[1]));
        }
        else if (cmd == MsgCMD.AddEffectToScene)
        {
            // 增加临时场景特效
            AddEffectToSceneMsg msg = (AddEffectToSceneMsg)data[0];
            // The message position is turned into a scene point through CBattleGridUtils before
            // the temporary effect is added with its file name and life value.
            Vector3 createPoint = CBattleGridUtils.PositionToV3ByTeam(msg.pos, 0.0f);
            SceneEffectMgr.AddTempSceneEffect(msg.fileName, createPoint, msg.life);
        }
        else if (cmd == MsgCMD.AddSoundEffect)
        {
            // 增加战斗音效
            if (data[0] is AddSoundEffectMsg)
            {
                AddSoundEffectMsg msg = (AddSoundEffectMsg)data[0];
                SoundManager.Instance.PlaySound(msg.soundId);
            }
            else
            {
                // Otherwise the payload must be a boxed int: the unboxing cast throws
                // InvalidCastException for any other boxed type, such as a long.
                SoundManager.Instance.PlaySound((int)data[0]);
            }
        }
        else if (cmd == BattleMsgCMD.ForceEndBattle)
        {
            // 强制结束战斗
            bool isAttackerWin = (bool)data[0];
            // Speed returns to 1 before the end is forced, so whatever follows the forced end runs
            // at normal speed.
            SetBattleSpeed(1);

            if (database.IsRecord)
            {
                battleRecord.ForceEndBattle(isAttackerWin);
            }
            else
            {
                battleService.ForceEndBattle(isAttackerWin);
            }
        }
    }

    #endregion
}
