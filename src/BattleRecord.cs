/*
 * Replays a recorded battle. A list of per-frame message bundles is consumed one frame number at a
 * time, and each stored message is deserialized and re-sent on the Message bus under its own
 * command, where listeners such as BattleGroupMgr act on it. InitBattle copies the bundle list and
 * plays frame 0 at once. After BattleStart, each OnUpdate call advances one frame until a
 * BattleEnd message or ForceEndBattle sets isBattleOver. The end callback gets its win flag either
 * from the recorded BattleEnd message or from the caller of ForceEndBattle.
 */
using System.Collections.Generic;
using slg.protocol;

public class BattleRecord
{
    /// <summary>
    /// Bundles still to play, in ascending frame order. The head is removed once it has played, so
    /// the list shrinks toward empty.
    /// </summary>
    private List<EachFrameMsgDTO> eachFrameMsgList;
    /// <summary>
    /// Current frame number. It goes up by one on each OnUpdate whatever the delta, so playback
    /// speed follows the update rate.
    /// </summary>
    private int battleFrame;
    private bool isBattleStart;

    private bool isBattleOver;

    private System.Action<bool> battleEndCallback;  //bool : isWin  是否使玩家获胜

    /// <summary> 战报播放 </summary>
    public BattleRecord()
    {
    }

    public void InitBattle(BattleMsgDTO data, System.Action<bool> battleEndCallback)
    {
        // Copies the list, so the RemoveAt calls in PlaybackFrame leave data.msgDetail unchanged;
        // the bundle objects themselves are shared.
        eachFrameMsgList = new List<EachFrameMsgDTO>(data.msgDetail);

        // Plays frame 0 before BattleStart, so messages recorded for frame 0 are sent during
        // InitBattle.
        PlaybackFrame(battleFrame = 0);

        this.battleEndCallback = battleEndCallback;
    }

    internal void BattleStart()
    {
        isBattleStart = true;
        isBattleOver = false;
    }

    /// <summary>
    /// Example: with bundles at frames 0, 3 and 7, InitBattle plays 0. The first two updates after
    /// BattleStart play nothing, the third plays frame 3 and the seventh plays frame 7.
    /// </summary>
    public void OnUpdate(float delta)
    {
        if (isBattleStart && !isBattleOver)
        {
            battleFrame++;

            PlaybackFrame(battleFrame);
        }
    }

    /// <summary>
    /// Jumps to the end. If the last bundle holds a BattleEnd message, battle time is set to that
    /// bundle's frame and only that message is handled, so the recorded win flag is used and the
    /// isWin argument is ignored. Other messages and earlier bundles are then not played. Otherwise
    /// the pending bundles are dropped and the battle ends with isWin.
    /// </summary>
    internal void ForceEndBattle(bool isWin)
    {
        if (eachFrameMsgList != null && eachFrameMsgList.Count > 0)
        {
            int msgCount = eachFrameMsgList.Count;
            EachFrameMsgDTO lastFrame = eachFrameMsgList[msgCount - 1];
            msgCount = lastFrame.msgDetail.Count;
            for (int i = 0; i < msgCount; i++)
            {
                MsgDetailDTO msgDetailDto = lastFrame.msgDetail[i];
                if (msgDetailDto.msgCMD == MsgCMD.BattleEnd)
                {
                    BattleUtils.SetBattleTime(lastFrame.frame);
                    MsgHandle(msgDetailDto);
                    return;
                }
            }
        }
        eachFrameMsgList.Clear();
        BattleEnd(isWin);
    }

    /// <summary>
    /// Setting isBattleOver stops OnUpdate from advancing. The callback may be null, in which case
    /// nothing else happens.
    /// </summary>
    void BattleEnd(bool isWin)
    {
        isBattleOver = true;
        if (battleEndCallback != null)
        {
            battleEndCallback.Invoke(isWin);
        }
    }

    /// <summary>
    /// Battle time is set on every frame, including frames with no bundle. Only the head bundle is
    /// checked, and at most one bundle plays per call, so bundles need distinct frame numbers no
    /// lower than the current frame in order to be played.
    /// </summary>
    void PlaybackFrame(int frame)
    {
        BattleUtils.SetBattleTime(frame);
        if (eachFrameMsgList.Count > 0 && eachFrameMsgList[0].frame == frame)
        {
            MsgDetailDTO msgDetail;
            int detailCount = eachFrameMsgList[0].msgDetail.Count;
            for (int i = 0; i < detailCount; i++)
            {
                msgDetail = eachFrameMsgList[0].msgDetail[i];
                MsgHandle(msgDetail);
            }
            eachFrameMsgList.RemoveAt(0);
        }
    }

    /// <summary>
    /// Deserializes the payload into the protocol type for its command and re-sends it under the
    /// same command. Commands without a case here are ignored.
    /// </summary>
    public void MsgHandle(MsgDetailDTO msgDetail)
    {
        switch (msgDetail.msgCMD)
        {
            case MsgCMD.CreateUnit:
                {
                    CreateUnitMsg data = ShareUtils.Deserialize<CreateUnitMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.CreateUnit, data);
                    break;
                }
            case MsgCMD.CreateBuilding:
                {
                    CreateBuildingMsg data = ShareUtils.Deserialize<CreateBuildingMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.CreateBuilding, data);
                    break;
                }
            case MsgCMD.UnitDeath:
                {
                    UnitDeathMsg data = ShareUtils.Deserialize<UnitDeathMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.UnitDeath, data);
                    break;
                }
            case MsgCMD.PlayStartEffect:
                {
                    PlayStartEffectMsg data = ShareUtils.Deserialize<PlayStartEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.PlayStartEffect, data);
                    break;
                }
            case MsgCMD.UnitMove:
                {
                    UnitMoveMsg data = ShareUtils.Deserialize<UnitMoveMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.UnitMove, data);
                    break;
                }
            case MsgCMD.ChangeAnim:
                {
                    ChangeAnimMsg data = ShareUtils.Deserialize<ChangeAnimMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.ChangeAnim, data);
                    break;
                }
            case MsgCMD.SetUnitHp:
                {
                    SetUnitHpMsg data = ShareUtils.Deserialize<SetUnitHpMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.SetUnitHp, data);
                    break;
                }
            case MsgCMD.AddEffectToScene:
                {
                    AddEffectToSceneMsg data = ShareUtils.Deserialize<AddEffectToSceneMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.AddEffectToScene, data);
                    break;
                }
            case MsgCMD.UpdateUnitAnimSpeed:
                {
                    UpdateUnitAnimSpeedMsg data = ShareUtils.Deserialize<UpdateUnitAnimSpeedMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.UpdateUnitAnimSpeed, data);
                    break;
                }
            case MsgCMD.SetLogicUnitFastRotate:
                {
                    SetUnitFastRotateMsg data = ShareUtils.Deserialize<SetUnitFastRotateMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.SetLogicUnitFastRotate, data);
                    break;
                }
            case MsgCMD.PassiveSkillTrigger:
                {
                    PassiveSkillTriggerMsg data = ShareUtils.Deserialize<PassiveSkillTriggerMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.PassiveSkillTrigger, data);
                    break;
                }
            case MsgCMD.AddBuffEffect:
                {
                    AddBuffEffectMsg data = ShareUtils.Deserialize<AddBuffEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.AddBuffEffect, data);
                    break;
                }
            case MsgCMD.RemoveBuffEffect:
                {
                    RemoveBuffEffectMsg data = ShareUtils.Deserialize<RemoveBuffEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.RemoveBuffEffect, data);
                    break;
                }
            case MsgCMD.PlayUnitHitEffect:
                {
                    PlayUnitHitEffectMsg data = ShareUtils.Deserialize<PlayUnitHitEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.PlayUnitHitEffect, data);
                    break;
                }
            case MsgCMD.RemoveBuffEffectInDead:
                {
                    RemoveBuffEffectInDeadMsg data = ShareUtils.Deserialize<RemoveBuffEffectInDeadMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.RemoveBuffEffectInDead, data);
                    break;
                }
            case MsgCMD.PlayUnitPosEffect:
                {
                    PlayUnitPosEffectMsg data = ShareUtils.Deserialize<PlayUnitPosEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.PlayUnitPosEffect, data);
                    break;
                }
            case MsgCMD.AddSoundEffect:
                {
                    AddSoundEffectMsg data = ShareUtils.Deserialize<AddSoundEffectMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.AddSoundEffect, data);
                    break;
                }
            case MsgCMD.RefreshBossHP:
                {
                    RefreshBossHpMsg data = ShareUtils.Deserialize<RefreshBossHpMsg>(msgDetail.data);
                    // Boss HP goes out as two values, current life then max life, rather than as
                    // the message object.
                    Message.Instance.Send(MsgCMD.RefreshBossHP, data.currentLife, data.maxLife);
                    break;
                }
            case MsgCMD.AddBulletObj:
                {
                    AddBulletObjMsg data = ShareUtils.Deserialize<AddBulletObjMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.AddBulletObj, data);
                    break;
                }
            case MsgCMD.TheBulletHit:
                {
                    TheBulletHitMsg data = ShareUtils.Deserialize<TheBulletHitMsg>(msgDetail.data);
                    Message.Instance.Send(MsgCMD.TheBulletHit, data);
                    break;
                }
            case MsgCMD.SetMultTargetIds:
                {
                    SetMultTargetIdsMsg data = ShareUtils.Deserialize<SetMultTargetIdsMsg>(msgDetail.data);
                    // Sent as unit id followed by the message, which matches the two-slot payload
                    // BattleGroupMgr reads for this command.
                    Message.Instance.Send(MsgCMD.SetMultTargetIds, data.unitId, data);
                    break;
                }
            case MsgCMD.BattleEnd:
                {
                    BattleEndMsg data = ShareUtils.Deserialize<BattleEndMsg>(msgDetail.data);
                    // Listeners get only the win flag. BattleEnd then stops playback and invokes
                    // the callback with the same flag.
                    Message.Instance.Send(MsgCMD.BattleEnd, data.isWin);
                    BattleEnd(data.isWin);
                    break;
                }
        }
    }

    /// <summary>
    /// Drops only the bundle list; the start and over flags and the callback are kept.
    /// </summary>
    public void Dispose()
    {
        eachFrameMsgList = null;
    }
}
