/*
 * Keeps the scene-side view of a battle: each unit or building id maps to a BattleGroup whose
 * GameObject sits under the given container. Init subscribes this object to the Message bus.
 * RecvMsg turns each command into a lookup by unit id followed by one call on that group, so
 * commands for ids not in the dictionary are dropped silently. OnUpdate ticks live groups, then
 * disposes and removes the ones flagged IsDelete, and then keeps the camera at a fixed offset from
 * one watched group when one is set. Dispose undoes the subscriptions and disposes every remaining
 * group.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

public class BattleGroupMgr : IMessage
{
    /// <summary>
    /// Parent transform for every group GameObject created here; Dispose sets it to null.
    /// </summary>
    Transform groupContainer;
    /// <summary>
    /// Unit id to group. Ids come from the create messages and must be unique, because
    /// Dictionary.Add throws ArgumentException on a repeated key.
    /// </summary>
    Dictionary<int, BattleGroup> groupDict;
    /// <summary>
    /// Ids of groups flagged IsDelete. OnUpdate fills it while looping over the groups and empties
    /// it right after the loop.
    /// </summary>
    private List<int> deleteList;

    /// <summary>
    /// Id of the group the camera follows. OnUpdate only follows when the value is above 0, so 0
    /// means no following.
    /// </summary>
    private int cameraWatchGroupId;
    /// <summary>
    /// Camera point minus the watched group's position, captured once so the camera keeps that
    /// relative placement as the group moves.
    /// </summary>
    private Vector3 cameraWatchObjectOffset;

    public BattleGroupMgr(Transform groupContainer)
    {
        this.groupContainer = groupContainer;
        groupDict = new Dictionary<int, BattleGroup>();
        deleteList = new List<int>();
    }

    /// <summary>
    /// Each command registered here needs a matching Remove in Dispose and a branch in RecvMsg; a
    /// command left out of this list never reaches RecvMsg.
    /// </summary>
    public void Init()
    {
        Message.Instance.Add(BattleMsgCMD.BattleStart, this);
        Message.Instance.Add(MsgCMD.CreateUnit, this);
        Message.Instance.Add(MsgCMD.CreateBuilding, this);
        Message.Instance.Add(MsgCMD.UnitMove, this);
        Message.Instance.Add(MsgCMD.UnitDeath, this);
        Message.Instance.Add(MsgCMD.ChangeAnim, this);
        Message.Instance.Add(MsgCMD.SetUnitHp, this);
        Message.Instance.Add(MsgCMD.UpdateUnitAnimSpeed, this);
        Message.Instance.Add(MsgCMD.SetLogicUnitFastRotate, this);
        Message.Instance.Add(MsgCMD.PassiveSkillTrigger, this);
        Message.Instance.Add(MsgCMD.AddBuffEffect, this);
        Message.Instance.Add(MsgCMD.RemoveBuffEffect, this);
        Message.Instance.Add(MsgCMD.RemoveBuffEffectInDead, this);
        Message.Instance.Add(MsgCMD.PlayUnitHitEffect, this);
        Message.Instance.Add(MsgCMD.PlayUnitPosEffect, this);
        Message.Instance.Add(BattleMsgCMD.GuideBattleCameraWatchOurHero, this);
        Message.Instance.Add(MsgCMD.LevelSelectCloseSceneStart, this);
        Message.Instance.Add(MsgCMD.PlayStartEffect, this);
        Message.Instance.Add(MsgCMD.SetMultTargetIds, this);
        Message.Instance.Add(MsgCMD.BattleEnd, this);
        Message.Instance.Add(MsgCMD.UpdateRightTeamRestraintInfo, this);
        // PlayUnitDamageNum is subscribed only when Global.isRelease is false, and Dispose tests
        // the same flag so the removal matches the subscription.
        if (!Global.isRelease)
            Message.Instance.Add(MsgCMD.PlayUnitDamageNum, this);
    }

    public void OnUpdate(float delta)
    {
        if (groupDict != null)
        {
            // Groups are not removed inside this foreach, because changing a Dictionary while
            // enumerating it throws InvalidOperationException; their ids are queued instead.
            foreach (var group in groupDict.Values)
            {
                // A group flagged IsDelete gets no further OnUpdate call, starting with the frame
                // in which it is queued.
                if (group.IsDelete)
                {
                    deleteList.Add(group.UnitId);
                }
                else
                {
                    group.OnUpdate(delta);
                }
            }
            CheckDeleteUnitObj();
        }

        // Example: with an offset of (2,0,0) and the watched group at (12,0,5), the camera point
        // becomes (14,0,5). Once the group leaves the dictionary, following stops, but
        // cameraWatchGroupId keeps its value.
        if (cameraWatchGroupId > 0 && groupDict.ContainsKey(cameraWatchGroupId))
        {
            Global.sceneCtrl.Point = groupDict[cameraWatchGroupId].transform.position + cameraWatchObjectOffset;
            Global.sceneCtrl.SetCameraPosition(true);
        }
    }

    /// <summary>
    /// Drains deleteList from the front, disposing each group that is still registered and removing
    /// its key. Remove on an id that is already gone does nothing, so a queued duplicate is
    /// harmless.
    /// </summary>
    void CheckDeleteUnitObj()
    {
        while (deleteList.Count > 0)
        {
            BattleGroup battleGroup;
            int unitId = deleteList[0];
            deleteList.RemoveAt(0);
            if (groupDict.TryGetValue(unitId, out battleGroup))
            {
                battleGroup.Dispose();
            }
            groupDict.Remove(unitId);
        }
    }

    /// <summary>
    /// Builds a unit group. It creates a GameObject named prefabRes_unitId on the Unit layer,
    /// parents it to the container and places it at the grid position converted with height 0. It
    /// then wraps it in a BattleGroup, which gets a back reference to this manager before SetUnit.
    /// The name format matters because SetCameraWatchPlayerHero finds the hero by name prefix.
    /// </summary>
    void CreateGroup(int unitId, eUnitTeam team, eUnitType unitType, string prefabRes, Position pos, int formationId, int formationNum, int color)
    {
        var go = new GameObject(prefabRes + "_" + unitId);
        go.layer = LayerMask.NameToLayer("Unit");
        Transform transform = go.transform;
        transform.parent = groupContainer;

        Vector3 posv3 = CBattleGridUtils.PositionToV3ByTeam(pos, 0);
        transform.localPosition = posv3;

        var battleGroup = new BattleGroup(go);
        battleGroup.battleGroupMgr = this;
        battleGroup.SetUnit(unitType, unitId, team, prefabRes, formationId, formationNum, color);
        // Registration comes last, so the id is only mapped after SetUnit has returned.
        groupDict.Add(unitId, battleGroup);
    }

    /// <summary>
    /// Same steps as CreateGroup but for a building: SetBuilding replaces SetUnit, and no layer is
    /// assigned, so the GameObject keeps Unity's default layer.
    /// </summary>
    void CreateBuilding(int unitId, eUnitTeam team, string prefabRes, Position pos)
    {
        var go = new GameObject(prefabRes + "_" + unitId);
        Transform transform = go.transform;
        transform.parent = groupContainer;

        Vector3 posv3 = CBattleGridUtils.PositionToV3ByTeam(pos, 0);
        transform.localPosition = posv3;
        var battleGroup = new BattleGroup(go);
        battleGroup.battleGroupMgr = this;
        battleGroup.SetBuilding(team, unitId, prefabRes);
        groupDict.Add(unitId, battleGroup);
    }

    /// <summary>
    /// Returns null for an unknown id, because TryGetValue sets the out value to its default on a
    /// miss.
    /// </summary>
    public BattleGroup GetBattleGroup(int unitId)
    {
        BattleGroup battleGroup;
        groupDict.TryGetValue(unitId, out battleGroup);
        return battleGroup;
    }

    /// <summary>
    /// Both protocol positions go through the same converter used at creation: rotate with height 0
    /// and worldPos with the message height. The group receives both vectors together with the
    /// stand-move animation speed.
    /// </summary>
    void UnitMove(int unitId, Position rotate, Position worldPos, float height, float animStandMoveSpeed)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetUnitTf(CBattleGridUtils.PositionToV3ByTeam(rotate, 0), CBattleGridUtils.PositionToV3ByTeam(worldPos, height), animStandMoveSpeed);
        }
    }

    /// <summary>
    /// rotateRate defaults to 5. RecvMsg passes the message's rate only when it is non-zero, so a
    /// rate of 0 in the message becomes 5, and a rate of 8 stays 8.
    /// </summary>
    void UnitFastRotate(int unitId, bool fastRotate, int rotateRate = 5)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetFastRotate(fastRotate, rotateRate);
        }
    }

    /// <summary> 被动技能特效触发 </summary>
    private void UnitPassiveSkillTrigger(int unitId, int skillId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.PassiveSkillTrigger(skillId);
        }
    }

    void UnitAddBuffAnim(int unitId, int buffId, int buffconfigId, string effect, int posType, float buffTime)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.AddBuffAnim(buffId, buffconfigId, effect, posType, buffTime);
        }
    }

    void UnitRemoveBuffAnim(int unitId, int buffId, int buffConfigId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.RemoveBuffAnim(buffId, buffConfigId);
        }
    }

    void UnitRemoveBuffEffectInDead(int unitId, int skillId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.RemoveBuffEffectInDead(skillId);
        }
    }

    /// <summary>
    /// The source position is converted at height 0 before it is passed to the group with the
    /// effect name; UnitPlayPosEffect below follows the same pattern.
    /// </summary>
    void UnitPlayHitEffect(int unitId, Position fromPos, string effectName)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.PlayHitEffect(CBattleGridUtils.PositionToV3ByTeam(fromPos, 0), effectName);
        }
    }

    void UnitPlayPosEffect(int unitId, Position fromPos, string effectName)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.PlayPosEffect(CBattleGridUtils.PositionToV3ByTeam(fromPos, 0), effectName);
        }
    }

    void UnitPlayDamageNum(int unitId, int num)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.PlayDamageNum(num);
        }
    }

    void UnitDeath(int unitId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetDeath();
        }
    }

    void PlayStartEffect(int unitId, int bulletConfigId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.PlayStartEffect(bulletConfigId);
        }
    }

    void UnitSetMultTargetIds(int unitId, List<int> targetIds)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetMultTargetIds(targetIds);
        }
    }

    void ChangeUnitAnim(int unitId, int action, int subState, bool frameRandom, int targetId)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetAnim(action, subState, frameRandom, targetId);
        }
    }

    /// <summary>
    /// Both calls get the same rate. The group's part-unit death handling sees the new rate before
    /// hpLogic stores the new life values.
    /// </summary>
    void SetUnitHp(int unitId, int remainLife, float remainLifeRate)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetHPRateForPartUnitDead(remainLifeRate);
            battleGroup.hpLogic.SetCurrentHp(remainLife, remainLifeRate);
        }
    }

    void SetUnitAnimSpeed(int unitId, float animSpeed)
    {
        BattleGroup battleGroup;
        if (groupDict.TryGetValue(unitId, out battleGroup))
        {
            battleGroup.SetAnimSpseed(animSpeed);
        }
    }

    /// <summary>
    /// This public entry only clears click data on every group. The BattleStart message handled in
    /// RecvMsg calls CameraChange instead, and neither path calls the other.
    /// </summary>
    public void BattleStart()
    {
        RemoveUnitClickData();
    }

    void RemoveUnitClickData()
    {
        foreach (var pair in groupDict)
        {
            pair.Value.RemoveClickData();
        }
    }

    void SetArmy2D(bool isLeft, Vector3 pos)
    {
    }

    /// <summary> 移动镜头一路上显示的都是玩家英雄 </summary>
    void SetCameraWatchPlayerHero()
    {
        // Looks for a GameObject name starting with BattleHero2, which, given CreateGroup's
        // naming, means a prefabRes with that prefix. If several groups match, the last one
        // enumerated wins; if none match, the previous watch id and offset stay.
        foreach (var pair in groupDict)
        {
            if (pair.Value.gameObject.name.StartsWith("BattleHero2"))
            {
                // 镜头追这个英雄
                cameraWatchGroupId = pair.Value.UnitId;
                // The offset is taken from the camera point at this moment, so OnUpdate holds the
                // camera where it is now relative to the hero.
                cameraWatchObjectOffset = Global.sceneCtrl.Point - pair.Value.transform.position;
            }
        }
        // Runs whether or not a hero matched.
        Global.sceneCtrl.isCanMove = false;  // 上来镜头固定，进战场再移动看整个地图
    }

    /// <summary>
    /// Every group, dead or alive, gets BattleEndSetGroupPos first; only living groups then get an
    /// end animation.
    /// </summary>
    void PlayUnitAni(bool isWin)
    {
        foreach (var pair in groupDict)
        {
            pair.Value.BattleEndSetGroupPos();
            if (pair.Value.IsDeath)
            {
                continue;
            }
            // Example: with isWin true, groups on myTeam play Win and the rest play Idle; with
            // isWin false, groups not on myTeam play Win and myTeam plays Idle. Win is started
            // with frameRandom true and Idle with false, both with subState -1 and target 0.
            if (isWin == (pair.Value.Team == BattleGlobalData.Instance.myTeam))
            {
                pair.Value.SetAnim(UnitState.Win, -1, true, 0);
            }
            else
            {
                pair.Value.SetAnim(UnitState.Idle, -1, false, 0);
            }
        }
    }

    /// <summary>
    /// Each branch casts data to the type its sender used, so a payload of another type throws
    /// InvalidCastException. Most commands carry one protocol message in data[0]. The exceptions
    /// are PlayUnitDamageNum with two ints, SetMultTargetIds with an int id and then the message,
    /// BattleEnd with a bool, and UpdateRightTeamRestraintInfo with a List&lt;int&gt;.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        // Unlike the public BattleStart method, this branch calls CameraChange on every group.
        if (cmd == BattleMsgCMD.BattleStart)
        {
            foreach (var group in groupDict.Values)
            {
                group.CameraChange();
            }
        }
        else if (cmd == MsgCMD.CreateUnit)
        {
            CreateUnitMsg createUnitMsg = (CreateUnitMsg)data[0];
            CreateGroup(createUnitMsg.unitId, (eUnitTeam)createUnitMsg.unitTeam, (eUnitType)createUnitMsg.unitType, createUnitMsg.prefabRes, createUnitMsg.position, createUnitMsg.formationId, createUnitMsg.formationNum, createUnitMsg.color);
        }
        else if (cmd == MsgCMD.CreateBuilding)
        {
            CreateBuildingMsg createBuildingMsg = (CreateBuildingMsg)data[0];
            CreateBuilding(createBuildingMsg.unitId, (eUnitTeam)createBuildingMsg.unitTeam, createBuildingMsg.prefabRes, createBuildingMsg.position);
        }
        else if (cmd == MsgCMD.UnitMove)
        {
            UnitMoveMsg unitMoveMsg = (UnitMoveMsg)data[0];
            UnitMove(unitMoveMsg.unitId, unitMoveMsg.rotate, unitMoveMsg.position, unitMoveMsg.height, unitMoveMsg.animStandMoveSpeed);
        }
        else if (cmd == MsgCMD.UnitDeath)
        {
            UnitDeathMsg unitDeathMsg = (UnitDeathMsg)data[0];
            UnitDeath(unitDeathMsg.unitId);
        }
        else if (cmd == MsgCMD.PlayStartEffect)
        {
            PlayStartEffectMsg playStartEffectMsg = (PlayStartEffectMsg)data[0];
            PlayStartEffect(playStartEffectMsg.ownerId, playStartEffectMsg.bulletId);
        }
        else if (cmd == MsgCMD.ChangeAnim)
        {
            ChangeAnimMsg animMsg = (ChangeAnimMsg)data[0];
            ChangeUnitAnim(animMsg.unitId, animMsg.action, animMsg.subState, animMsg.frameRandom, animMsg.targetId);
        }
        else if (cmd == MsgCMD.SetUnitHp)
        {
            SetUnitHpMsg setHpMsg = (SetUnitHpMsg)data[0];
            SetUnitHp(setHpMsg.unitId, setHpMsg.remainLife, setHpMsg.remainLifeRate);
        }
        else if (cmd == MsgCMD.UpdateUnitAnimSpeed)
        {
            UpdateUnitAnimSpeedMsg updateUnitAnimSpeedMsg = (UpdateUnitAnimSpeedMsg)data[0];
            SetUnitAnimSpeed(updateUnitAnimSpeedMsg.unitId, updateUnitAnimSpeedMsg.animSpeed);
        }
        else if (cmd == MsgCMD.SetLogicUnitFastRotate)
        {
            SetUnitFastRotateMsg fastRotateMsg = (SetUnitFastRotateMsg)data[0];
            if (fastRotateMsg.rotateRate != 0)
            {
                UnitFastRotate(fastRotateMsg.unitId, fastRotateMsg.animSpeed, fastRotateMsg.rotateRate);
            }
            else
            {
                UnitFastRotate(fastRotateMsg.unitId, fastRotateMsg.animSpeed);
            }
        }
        else if (cmd == MsgCMD.PassiveSkillTrigger)
        {
            PassiveSkillTriggerMsg triggerMsg = (PassiveSkillTriggerMsg)data[0];
            UnitPassiveSkillTrigger(triggerMsg.unitId, triggerMsg.skillId);
        }
        else if (cmd == MsgCMD.AddBuffEffect)
        {
            AddBuffEffectMsg addBuffEffect = (AddBuffEffectMsg)data[0];
            UnitAddBuffAnim(addBuffEffect.unitId, addBuffEffect.buffId, addBuffEffect.buffconfigId, addBuffEffect.effect, addBuffEffect.posType, addBuffEffect.buffTime);
        }
        else if (cmd == MsgCMD.RemoveBuffEffect)
        {
            RemoveBuffEffectMsg removeBuffEffect = (RemoveBuffEffectMsg)data[0];
            UnitRemoveBuffAnim(removeBuffEffect.unitId, removeBuffEffect.buffId, removeBuffEffect.buffConfigId);
        }
        else if (cmd == MsgCMD.RemoveBuffEffectInDead)
        {
            RemoveBuffEffectInDeadMsg removeBuffEffectInDead = (RemoveBuffEffectInDeadMsg)data[0];
            UnitRemoveBuffEffectInDead(removeBuffEffectInDead.unitId, removeBuffEffectInDead.skillId);
        }
        else if (cmd == MsgCMD.PlayUnitHitEffect)
        {
            PlayUnitHitEffectMsg playUnitHitEffect = (PlayUnitHitEffectMsg)data[0];
            UnitPlayHitEffect(playUnitHitEffect.unitId, playUnitHitEffect.fromPos, playUnitHitEffect.effectName);
        }
        else if (cmd == MsgCMD.PlayUnitPosEffect)
        {
            PlayUnitPosEffectMsg playUnitPosEffect = (PlayUnitPosEffectMsg)data[0];
            UnitPlayPosEffect(playUnitPosEffect.unitId, playUnitPosEffect.fromPos, playUnitPosEffect.effectName);
        }
        else if (cmd == MsgCMD.PlayUnitDamageNum)
        {
            UnitPlayDamageNum((int)data[0], (int)data[1]);
        }
        else if (cmd == BattleMsgCMD.GuideBattleCameraWatchOurHero)
        {
            SetCameraWatchPlayerHero();
        }
        else if (cmd == MsgCMD.BattleEnd)
        {
            PlayUnitAni((bool)data[0]);
        }
        else if (cmd == MsgCMD.LevelSelectCloseSceneStart)
        {
            // Setting 0 stops camera following in OnUpdate. The offset is left as it is and is
            // overwritten by the next SetCameraWatchPlayerHero.
            this.cameraWatchGroupId = 0;
        }
        else if (cmd == MsgCMD.SetMultTargetIds)
        {
            UnitSetMultTargetIds((int)data[0], ((SetMultTargetIdsMsg)data[1]).multTargetIds);
        }
        else if (cmd == MsgCMD.UpdateRightTeamRestraintInfo)
        {
            // Only right-team groups of type Army or MonsterArmy receive the hero id list;
            // buildings and other unit types are skipped.
            List<int> heroIds = (List<int>)data[0];
            foreach (BattleGroup group in groupDict.Values)
            {
                if (group.Team == eUnitTeam.Right && (group.groupType == eUnitType.Army || group.groupType == eUnitType.MonsterArmy))
                {
                    group.SetArmyRestraintInfo(heroIds);
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes the commands Init added, disposes the remaining groups and clears both
    /// collections. deleteList is also set to null.
    /// </summary>
    public void Dispose()
    {
        groupContainer = null;
        Message.Instance.Remove(BattleMsgCMD.BattleStart, this);
        Message.Instance.Remove(MsgCMD.CreateUnit, this);
        Message.Instance.Remove(MsgCMD.CreateBuilding, this);
        Message.Instance.Remove(MsgCMD.UnitMove, this);
        Message.Instance.Remove(MsgCMD.UnitDeath, this);
        Message.Instance.Remove(MsgCMD.ChangeAnim, this);
        Message.Instance.Remove(MsgCMD.SetUnitHp, this);
        Message.Instance.Remove(MsgCMD.UpdateUnitAnimSpeed, this);
        Message.Instance.Remove(MsgCMD.SetLogicUnitFastRotate, this);
        Message.Instance.Remove(MsgCMD.PassiveSkillTrigger, this);
        Message.Instance.Remove(MsgCMD.AddBuffEffect, this);
        Message.Instance.Remove(MsgCMD.RemoveBuffEffect, this);
        Message.Instance.Remove(MsgCMD.PlayUnitHitEffect, this);
        Message.Instance.Remove(MsgCMD.PlayUnitPosEffect, this);
        Message.Instance.Remove(BattleMsgCMD.GuideBattleCameraWatchOurHero, this);
        Message.Instance.Remove(MsgCMD.LevelSelectCloseSceneStart, this);
        Message.Instance.Remove(MsgCMD.RemoveBuffEffectInDead, this);
        Message.Instance.Remove(MsgCMD.BattleEnd, this);
        Message.Instance.Remove(MsgCMD.PlayStartEffect, this);
        Message.Instance.Remove(MsgCMD.SetMultTargetIds, this);
        Message.Instance.Remove(MsgCMD.UpdateRightTeamRestraintInfo, this);
        if (!Global.isRelease)
            Message.Instance.Remove(MsgCMD.PlayUnitDamageNum, this);
        // Groups still queued in deleteList are also still in groupDict, so each one is disposed
        // once here, and the queue is then cleared without disposing anything.
        if (null != groupDict)
        {
            foreach (var battleGroup in groupDict.Values)
            {
                battleGroup.Dispose();
            }
            groupDict.Clear();
        }
        if (null != deleteList)
        {
            deleteList.Clear();
            deleteList = null;
        }
    }

}
