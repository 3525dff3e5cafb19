/*
 * Records the visible events of a battle as serialized protocol messages and also passes each
 * event, or values from it, to Message.Instance.Send for live handling. Each event method builds a
 * typed message, serializes it into a MsgDetailDTO tagged with a command code, and hands it to
 * AddMsgData, which files it under the battle frame the battle service reports at that moment.
 * Methods that name an asset also add that name once to a resource list. GetBattleMsg and
 * WriteMsgToFile package the frame list, the resource list and the swop flag into one
 * BattleMsgDTO, so they hold only events recorded before the call.
 */
using System.Collections.Generic;
using slg.protocol;

public class BattleMsgMgr
{
    /// <summary>
    /// Read on each recorded message to get the current battle frame, so it and its
    /// SingleBattleUtils must be available before any event method runs.
    /// </summary>
    private BattleService battleService;
    /// <summary>
    /// Frame entries in recording order; AddMsgData only appends a new entry or extends the last
    /// one, so consecutive messages of the same frame share one entry.
    /// </summary>
    private List<EachFrameMsgDTO> eachFrameMsgList;
    /// <summary>
    /// Distinct asset names referenced by recorded messages, in first-seen order;
    /// CheckBattleResource filters out duplicates.
    /// </summary>
    private List<string> resources;

    /// <summary>
    /// Starts with empty frame and resource lists; nothing is recorded until an event method runs.
    /// </summary>
    public BattleMsgMgr(BattleService battleService)
    {
        this.battleService = battleService;
        this.eachFrameMsgList = new List<EachFrameMsgDTO>();
        this.resources = new List<string>();
    }

    /// <summary>
    /// Carried into each packaged BattleMsgDTO; starts false and changes only through SetSwop.
    /// </summary>
    public bool IsSwop
    {
        get;
        private set;
    }

    /// <summary>
    /// Builds a fresh DTO on each call and adds the current frame entries and resource names to it,
    /// so repeated calls return separate DTOs holding whatever has been recorded so far.
    /// </summary>
    public BattleMsgDTO GetBattleMsg()
    {
        BattleMsgDTO battleMsg = new BattleMsgDTO();
        battleMsg.msgDetail.AddRange(this.eachFrameMsgList);
        battleMsg.resources.AddRange(this.resources);
        battleMsg.isSwop = this.IsSwop;
        return battleMsg;
    }

    /// <summary>
    /// 写入文件
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public bool WriteMsgToFile(string path, long battleId)
    {
        // As in GetBattleMsg, isSwop is set here, so the saved file carries the current swop flag.
        BattleMsgDTO battleMsg = new BattleMsgDTO();
        battleMsg.msgDetail.AddRange(this.eachFrameMsgList);
        battleMsg.resources.AddRange(this.resources);
        battleMsg.isSwop = this.IsSwop;
        // The third argument joins a fixed prefix with the id, e.g. battleId 42 gives
        // "BattleRecord42"; the return value is whatever SerializeToFile reports.
        return ShareUtils.SerializeToFile<BattleMsgDTO>(battleMsg, path, "BattleRecord" + battleId);
    }

    public void SetSwop(bool isSwop)
    {
        // Only DTOs packaged after this call see the new value; a DTO returned earlier keeps the
        // flag it was built with.
        this.IsSwop = isSwop;
    }

    public void CheckBattleResources(string[] otherRes)
    {
        // A null or empty array is ignored; otherwise each name goes through the same duplicate
        // check as single names.
        if (otherRes != null && otherRes.Length > 0)
        {
            for (int i = 0; i < otherRes.Length; i++)
            {
                this.CheckBattleResource(otherRes[i]);
            }
        }
    }

    private void CheckBattleResource(string res)
    {
        // List.Contains is a linear search, so the cost grows with the number of distinct
        // resources; the check keeps each name in the list at most once.
        if (!this.resources.Contains(res))
        {
            this.resources.Add(res);
        }
    }

    private void AddMsgData(MsgDetailDTO msgDetail)
    {
        // The frame is read at call time, so a message belongs to whichever frame is current when
        // the event method runs, not when the event happened.
        int frame = this.battleService.SingleBattleUtils.battleFrame;
        int num = this.eachFrameMsgList.Count;
        EachFrameMsgDTO frameMsg;
        // Only the last entry is compared. Example: with entries for frames 10 then 11, a message
        // at frame 11 joins the second entry and one at frame 12 starts a third. A frame value
        // that is not the last one's always gets a new entry, even if an earlier entry has that
        // frame.
        if (num == 0 || this.eachFrameMsgList[num - 1].frame != frame)
        {
            frameMsg = new EachFrameMsgDTO { frame = frame };
            this.eachFrameMsgList.Add(frameMsg);
        }
        else
        {
            frameMsg = this.eachFrameMsgList[num - 1];
        }
        frameMsg.msgDetail.Add(msgDetail);
    }

    /// <summary>
    /// 创建单位消息
    /// </summary>
    public void CreateUnitMsg(int unitId, eUnitTeam team, eUnitType unitType, string prefabRes, FixedMath.Vector2F pos, int formationId, int formationNum, int color)
    {
        // Registering prefabRes here puts the asset of each recorded unit creation into the
        // resource list.
        this.CheckBattleResource(prefabRes);
        // The fixed-point coordinates are cast to float for the protocol Position.
        Position position = new Position { posX = (float)pos.x, posY = (float)pos.y };
        CreateUnitMsg msg = new CreateUnitMsg
        {
            unitId = unitId,
            unitTeam = (int)team,
            unitType = (byte)unitType,
            prefabRes = prefabRes,
            position = position,
            formationId = formationId,
            formationNum = formationNum,
            color = color,
        };
        // The recorded detail holds the serialized form, while Send receives the message object
        // itself; both use the same command code.
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5001, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 创建城墙、塔等消息
    /// </summary>
    public void CreateBuildingMsg(int unitId, eUnitTeam team, string prefabRes, FixedMath.Vector2F pos)
    {
        this.CheckBattleResource(prefabRes);
        Position position = new Position { posX = (float)pos.x, posY = (float)pos.y };
        CreateBuildingMsg msg = new CreateBuildingMsg
        {
            unitId = unitId,
            unitTeam = (int)team,
            prefabRes = prefabRes,
            position = position,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5002, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 单位死亡
    /// </summary>
    /// <param name="unitId"></param>
    public void UnitDeathMsg(int unitId)
    {
        UnitDeathMsg msg = new UnitDeathMsg { unitId = unitId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5003, data = ShareUtils.Serialize(msg) };
        // As in the other event methods, the record is stored before the live Send, so the message
        // is already recorded even if the dispatch throws.
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 不播子弹直接播放子弹开枪时需要播放的特效
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="bulletConfigId"></param>
    public void PlayStartEffectMsg(int unitId, int bulletConfigId)
    {
        // The unit id goes into ownerId, the same field name the bullet message uses for its
        // firing unit.
        PlayStartEffectMsg msg = new PlayStartEffectMsg { ownerId = unitId, bulletId = bulletConfigId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5203, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 设置单位移动坐标
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="rotate"></param>
    public void UnitMoveMsg(int unitId, FixedMath.Vector2F rotate, FixedMath.Vector2F worldPos, float height, float animStandMoveSpeed)
    {
        // rotate is a two-component vector carried in posX/posY just like the world position.
        Position r = new Position { posX = (float)rotate.x, posY = (float)rotate.y };
        Position p = new Position { posX = (float)worldPos.x, posY = (float)worldPos.y };
        UnitMoveMsg msg = new UnitMoveMsg
        {
            unitId = unitId,
            rotate = r,
            position = p,
            height = height,
            animStandMoveSpeed = animStandMoveSpeed,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5004, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 切换到进入下一状态 subState=0时, targetId为锁定目标
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="action"></param>
    /// <param name="subState"></param>
    public void ChangeAnimMsg(int unitId, int action, int subState, bool frameRandom, int targetId = 0)
    {
        // targetId is 0 when the caller omits it; per the summary it names a locked target only
        // when subState is 0.
        ChangeAnimMsg msg = new ChangeAnimMsg { unitId = unitId, action = action, subState = subState, frameRandom = frameRandom, targetId = targetId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5005, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 设置单位HP
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="remainLife"></param>
    /// <param name="remainLifeRate"></param>
    public void SetUnitHpMsg(int unitId, int remainLife, float remainLifeRate)
    {
        SetUnitHpMsg msg = new SetUnitHpMsg { unitId = unitId, remainLife = remainLife, remainLifeRate = remainLifeRate };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5006, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 在场景中播放特效
    /// </summary>
    /// <param name="fileName">资源文件名</param>
    /// <param name="pos">位置</param>
    /// <param name="life">存活时间</param>
    public void AddEffectToSceneMsg(string fileName, FixedMath.Vector2F pos, float life, float radius)
    {
        // This overload fills radius. The overload below uses the same command code and leaves
        // radius unset, so the two differ only in that field.
        this.CheckBattleResource(fileName);
        Position position = new Position { posX = (float)pos.x, posY = (float)pos.y };
        AddEffectToSceneMsg msg = new AddEffectToSceneMsg
        {
            fileName = fileName,
            pos = position,
            life = life,
            radius = radius,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5400, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// Without radius, that field keeps whatever default the message type gives it.
    /// </summary>
    public void AddEffectToSceneMsg(string fileName, FixedMath.Vector2F pos, float life)
    {
        this.CheckBattleResource(fileName);
        Position position = new Position { posX = (float)pos.x, posY = (float)pos.y };
        AddEffectToSceneMsg msg = new AddEffectToSceneMsg
        {
            fileName = fileName,
            pos = position,
            life = life
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5400, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 单位动画速率改变
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="animSpeed"></param>
    public void UpdateUnitAnimSpeedMsg(int unitId, float animSpeed)
    {
        UpdateUnitAnimSpeedMsg msg = new UpdateUnitAnimSpeedMsg { unitId = unitId, animSpeed = animSpeed };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5401, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 单位旋转时是否加速
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="animSpeed"></param>
    public void SetUnitFastRotateMsg(int unitId, bool animSpeed, int rotateRate = 5)
    {
        // The bool parameter is stored in the message field named animSpeed.
        SetUnitFastRotateMsg msg = new SetUnitFastRotateMsg { unitId = unitId, animSpeed = animSpeed };
        // The rate is written only when it differs from the default 5. Example: rotateRate 8 is
        // stored, while rotateRate 5 leaves the field at the message type's own default.
        if (rotateRate != 5)
        {
            msg.rotateRate = rotateRate;
        }
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5402, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 被动技能触发
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="skillId"></param>
    public void PassiveSkillTriggerMsg(int unitId, int skillId)
    {
        PassiveSkillTriggerMsg msg = new PassiveSkillTriggerMsg { unitId = unitId, skillId = skillId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5403, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 添加buff特效
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="buffId"></param>
    /// <param name="buffconfigId"></param>
    /// <param name="effect"></param>
    /// <param name="posType"></param>
    public void AddBuffEffectMsg(int unitId, int buffId, int buffconfigId, string effect, int posType, float buffTime)
    {
        // The effect name is registered as a resource; RemoveBuffEffectMsg registers nothing
        // because it names no asset.
        CheckBattleResource(effect);
        AddBuffEffectMsg msg = new AddBuffEffectMsg
        {
            unitId = unitId,
            buffId = buffId,
            buffconfigId = buffconfigId,
            effect = effect,
            posType = posType,
            buffTime = buffTime,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5404, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 移除buff特效
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="buffId"></param>
    /// <param name="buffconfigId"></param>
    public void RemoveBuffEffectMsg(int unitId, int buffId, int buffconfigId)
    {
        // The buffconfigId parameter fills the buffConfigId field of this message.
        RemoveBuffEffectMsg msg = new RemoveBuffEffectMsg
        {
            unitId = unitId,
            buffId = buffId,
            buffConfigId = buffconfigId,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5405, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 播放单位受击闪光特效
    /// </summary>
    /// <param name="unitId"></param>
    /// <param name="fromPos"></param>
    /// <param name="effectName"></param>
    public void PlayUnitHitEffectMsg(int unitId, FixedMath.Vector2F fromPos, string effectName)
    {
        // Registers the effect name so a recording lists it among its resources.
        CheckBattleResource(effectName);
        Position position = new Position { posX = (float)fromPos.x, posY = (float)fromPos.y };
        PlayUnitHitEffectMsg msg = new PlayUnitHitEffectMsg
        {
            unitId = unitId,
            fromPos = position,
            effectName = effectName,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5406, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 角色死亡后, 特效消失的
    /// </summary>
    public void RemoveBuffEffectInDeadMsg(int unitId, int skillId)
    {
        RemoveBuffEffectInDeadMsg msg = new RemoveBuffEffectInDeadMsg
        {
            unitId = unitId,
            skillId = skillId,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5410, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 播放身体中心位置特效
    /// </summary>
    /// <param name="fromPos"></param>
    public void PlayUnitPosEffectMsg(int unitId, FixedMath.Vector2F fromPos, string effectName)
    {
        CheckBattleResource(effectName);
        // The source position is converted from fixed point to float, as in the other
        // position-carrying messages.
        Position position = new Position { posX = (float)fromPos.x, posY = (float)fromPos.y };
        PlayUnitPosEffectMsg msg = new PlayUnitPosEffectMsg
        {
            unitId = unitId,
            fromPos = position,
            effectName = effectName,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5411, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 添加音效
    /// </summary>
    /// <param name="soundId"></param>
    public void AddSoundEffectMsg(int soundId)
    {
        // soundId is a number, not an asset name, so nothing is added to the resource list.
        AddSoundEffectMsg msg = new AddSoundEffectMsg { soundId = soundId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5500, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    /// <summary>
    /// 刷新BOSS血量
    /// </summary>
    /// <param name="currentLife"></param>
    /// <param name="maxLife"></param>
    public void RefreshBossHpMsg(long currentLife, long maxLife)
    {
        RefreshBossHpMsg msg = new RefreshBossHpMsg { currentLife = currentLife, maxLife = maxLife };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5600, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        // The record keeps the serialized message, but Send receives the two life values directly
        // rather than the message object.
        Message.Instance.Send(msgDetail.msgCMD, currentLife, maxLife);
    }


    /// <summary>
    /// 缓存飞行道具消息体
    /// </summary>
    /// <param name="bullet"></param>
    public void AddBulletObjMsg(BulletBase bullet)
    {
        // Each fixed-point vector of the bullet is cast to a float Position before packing, and
        // scalar fields are copied across; the message holds no reference to the bullet object.
        Position startPos = new Position { posX = (float)bullet.startPos.x, posY = (float)bullet.startPos.y };
        Position startOffset = new Position { posX = (float)bullet.startOffset.x, posY = (float)bullet.startOffset.y };
        Position unitDir = new Position { posX = (float)bullet.unitDir.x, posY = (float)bullet.unitDir.y };
        Position endPos = new Position { posX = (float)bullet.endPos.x, posY = (float)bullet.endPos.y };
        AddBulletObjMsg msg = new AddBulletObjMsg
        {
            bulletId = bullet.bulletId,
            startPos = startPos,
            startOffset = startOffset,
            unitDir = unitDir,
            startHeight = bullet.startHeight,
            endPos = endPos,
            endHeight = bullet.endHeight,
            HitPointY = bullet.HitPointY,
            AllTime = bullet.AllTime,
            targetId = bullet.targetId,
            isVerticalRise = bullet.isVerticalRise,
            BulletConfigId = bullet.BulletConfigId,
            ownerId = bullet.ownerId,
            ArmyVariety = bullet.ArmyVariety,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5201, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    public void SetMultTargetIds(int unitId, int[] targetIds)
    {
        SetMultTargetIdsMsg msg = new SetMultTargetIdsMsg();
        // The list on a newly created message is cleared before filling, so it ends up holding
        // exactly the given targets.
        msg.multTargetIds.Clear();
        msg.unitId = unitId;
        // A null array yields an empty target list rather than an error.
        if (targetIds != null)
        {
            msg.multTargetIds.AddRange(targetIds);
        }
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5231, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        // Send receives the unit id as an extra argument ahead of the message.
        Message.Instance.Send(msgDetail.msgCMD, unitId, msg);
    }

    public void TheBulletHitMsg(int bulletId)
    {
        TheBulletHitMsg msg = new TheBulletHitMsg { bulletId = bulletId };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5202, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        Message.Instance.Send(msgDetail.msgCMD, msg);
    }

    #region 战斗

    /// <summary>
    /// 播放战斗结束的消息
    /// </summary>
    public void BattleEndMsg(bool isWin)
    {
        BattleEndMsg msg = new BattleEndMsg
        {
            isWin = isWin,
        };
        MsgDetailDTO msgDetail = new MsgDetailDTO { msgCMD = 5420, data = ShareUtils.Serialize(msg) };
        this.AddMsgData(msgDetail);
        // Only the win flag is sent live, while the record keeps the full serialized message.
        Message.Instance.Send(msgDetail.msgCMD, msg.isWin);
    }

    #endregion

}
