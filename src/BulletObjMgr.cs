/*
 * Owns every live bullet in a battle: AddBulletObj messages create pooled bullet objects keyed by
 * id, OnUpdate ticks them, and TheBulletHit messages or self-timed bullets trigger hits. Hits run
 * immediately, but removal is queued in deleteList and drained at the end of OnUpdate, because a
 * bullet reports its own hit from inside the loop over bulletObjDict.Values and removing it then
 * would break that enumeration. Init must run before any messages are received, and Dispose
 * unsubscribes before releasing every bullet.
 */
using slg.protocol; 
using System.Collections.Generic;
using UnityEngine;

public class BulletObjMgr : IMessage {
    private Transform bulletContainer;
    /// <summary>
    /// Group bullets use the message id unchanged; per-unit bullets use the negated derived id from
    /// AddBulletObjFromUnit.
    /// </summary>
    private Dictionary<int, BulletObjBase> bulletObjDict;
    private BattleGroupMgr battleGroupMgr;
    private List<int> deleteList;

    public BulletObjMgr(Transform bulletContainer, BattleGroupMgr battleGroupMgr) {
        this.bulletContainer = bulletContainer;
        this.battleGroupMgr = battleGroupMgr;
        bulletObjDict = new Dictionary<int, BulletObjBase>();
        deleteList = new List<int>();
    }

    public void Init() {
        Message.Instance.Add(MsgCMD.AddBulletObj, this);
        Message.Instance.Add(MsgCMD.TheBulletHit, this);
    }

    public void OnUpdate(float delta) {
        foreach (BulletObjBase it in bulletObjDict.Values) {
            if (!it.IsDelete) {
                it.OnUpdate(delta);
            }
        }
        
        DeleteBulletObj();
    }

    private void AddBulletObj(AddBulletObjMsg bullet) {
        BattleGroup group = battleGroupMgr.GetBattleGroup(bullet.ownerId);

        // A group with several tracked targets spawns one bullet per unit aiming at each matching
        // target entry, and spawns none if no entry equals targetId. Otherwise several aiming
        // units each get a bullet, and a null group or a single aiming unit gives one bullet from
        // the group.
        if (group != null && group.multTargetIds.Count > 0) {
            for (int i = 0; i < group.multTargetIds.Count; i++) {
                int id = group.multTargetIds[i];
                if (id == bullet.targetId) {
                    Vector3 tPos = group.multTargetPos[i];
                    List<UnitObjBase> units = group.GetUnitsAimAtOneTarget(id);
                    foreach (var item in units) {
                        AddBulletObjFromUnit(item, bullet, tPos, true);
                    }
                }
            }
        } else {
            List<UnitObjBase> units = group != null ? group.GetUnitsAimAtOneTarget(bullet.targetId) : null;
            if (units != null && units.Count > 1) {
                Vector3 tPos = CBattleGridUtils.PositionToV3ByTeam(bullet.endPos);
                int i = 0;
                bool playEft = false;
                foreach (var item in units) {
                    i++;
                    // i is incremented first, so units 1 to 3 play hit effects and sound and every
                    // later unit hits silently.
                    if (i < 4) {
                        playEft = true;
                    } else {
                        playEft = false;
                    }
                    AddBulletObjFromUnit(item, bullet, tPos, playEft);
                }
            } else {
                AddBulletObjFromGroup(bullet);
            }
        }
    }

    private void AddBulletObjFromGroup(AddBulletObjMsg bullet) {
        BulletConfig bulletConfig = BattleConfigStore.Instance.GetBullectConfig(bullet.BulletConfigId);

        Vector3 startPos = CBattleGridUtils.PositionToV3ByTeam(bullet.startPos);
        Vector3 rotateFoward = Vector3.zero;

        //设置初始偏移量
        if (bullet.startOffset.posX != 0.0f || bullet.startOffset.posY != 0.0f) {
            rotateFoward = CBattleGridUtils.PositionToV3ByTeam(bullet.unitDir);
            Vector3 offset = CBattleGridUtils.V2FToV3(bullet.startOffset);
            offset = Quaternion.FromToRotation(Vector3.forward, rotateFoward) * offset;

            startPos = startPos + offset;
        }

        // Message heights are scaled by 5, so startHeight 2 becomes y = 10.
        startPos.y = bullet.startHeight * 5.0f;
        Vector3 endPos = CBattleGridUtils.PositionToV3ByTeam(bullet.endPos);
        endPos.y = bullet.endHeight * 5.0f;
        // HitPointY 1 drops the end point to the ground, -1 keeps the scaled height, and any other
        // value replaces that height when it is 18 or below; for example, endHeight 3 gives 15,
        // which HitPointY 6 replaces, while endHeight 4 gives 20, which stays.
        if (bulletConfig.HitPointY == 1.0f) { //子弹落地
            endPos.y = 0.0f;
        } else if (endPos.y <= 18.0f && bulletConfig.HitPointY != -1.0f) {//默认向轮廓偏移高度
            endPos.y = bulletConfig.HitPointY;
        }
        var randomOffsetPos = SetBulletRandomEndPos(bullet, bulletConfig);

        Quaternion quat = Quaternion.LookRotation(endPos - startPos, Vector3.up);

        int bulletId = bullet.bulletId;
        string bulletRes = bulletConfig.res;
        
        GameObject bulletObj = CreateBullet(bulletId, bulletRes, bulletConfig.scale, startPos, quat);

        UnitBulletObj bulletUnit = new UnitBulletObj();        
        bulletUnit.Init(bulletObj, bulletId, bulletRes, bulletConfig.effectStart, bulletConfig.effectFly, bulletConfig.effectEnd, bulletConfig.HitFlyEndEffect, bulletConfig.hitSound, rotateFoward);

        // Group bullets fly for the message's AllTime and leave autoHitEffect false, so their hit
        // waits for a TheBulletHit message.
        bulletUnit.SetData(bulletConfig.gravity, bullet.AllTime, startPos, endPos, randomOffsetPos, battleGroupMgr, bullet.targetId, bulletConfig.bulletTrack, bullet.isVerticalRise);
        bulletUnit.SetHitEffect(bullet.ArmyVariety, bulletConfig.hitBodyEffect, bulletConfig.hitArmorEffect);

        // Dictionary.Add throws if this id is already live.
        bulletObjDict.Add(bulletId, bulletUnit);
    }

    private void AddBulletObjFromUnit(UnitObjBase unit, AddBulletObjMsg bullet, Vector3 targetPos, bool playEft) {
        BulletConfig bulletConfig = BattleConfigStore.Instance.GetBullectConfig(bullet.BulletConfigId);

        Vector3 startPos = unit.transform.position;

        //设置初始偏移量
        if (bullet.startOffset.posX != 0.0f || bullet.startOffset.posY != 0.0f) {
            Vector3 rotateFoward = unit.transform.forward;
            Vector3 offset = CBattleGridUtils.V2FToV3(bullet.startOffset);
            offset = Quaternion.FromToRotation(Vector3.forward, rotateFoward) * offset;

            startPos = startPos + offset;
        }

        startPos.y = bullet.startHeight * 5.0f;
        Vector3 endPos = CBattleGridUtils.PositionToV3ByTeam(bullet.endPos);
        endPos.y = bullet.endHeight * 5.0f;
        if (bulletConfig.HitPointY == 1.0f) { //子弹落地
            endPos.y = 0.0f;
        } else if (endPos.y <= 18.0f && bulletConfig.HitPointY != -1.0f) {//默认向轮廓偏移高度
            endPos.y = bulletConfig.HitPointY;
        }
        var randomOffsetPos = SetBulletRandomEndPos(bullet, bulletConfig);

        Quaternion quat = Quaternion.LookRotation(endPos - startPos, Vector3.up);

        // Example: message id 57 and indexInGroup 3 give -5703; the id stays unique per unit only
        // while indexInGroup is below 100.
        int bulletId = -(bullet.bulletId * 100 + unit.indexInGroup);

        string bulletRes = bulletConfig.res;
        
        GameObject bulletObj = CreateBullet(bulletId, bulletRes, bulletConfig.scale, startPos, quat);

        
        UnitBulletObj bulletUnit = new UnitBulletObj();        

        bulletUnit.Init(bulletObj, bulletId, bulletRes, bulletConfig.effectStart, bulletConfig.effectFly, bulletConfig.effectEnd, bulletConfig.HitFlyEndEffect, bulletConfig.hitSound, unit.transform.forward);
        bulletUnit.SetHitEffect(bullet.ArmyVariety, bulletConfig.hitBodyEffect, bulletConfig.hitArmorEffect, playEft);

        // Flight time comes from the distance to the offset end point; for example, 60 units at
        // speed 30 gives 2 seconds.
        float flyTime = (endPos + randomOffsetPos - startPos).magnitude / bulletConfig.speed;

        bulletUnit.SetData(bulletConfig.gravity, flyTime, startPos, endPos, randomOffsetPos, battleGroupMgr, bullet.targetId, bulletConfig.bulletTrack, bullet.isVerticalRise);
        // Per-unit bullets time their own hit: after flyTime of visible flight, OnUpdate calls
        // back into TheBulletHit.
        bulletUnit.autoHitEffect = true;
        bulletUnit.bulletObjMgr = this;
        // The bullet stays inactive for the unit's attack animation delay before it appears and
        // starts moving.
        bulletUnit.SetHideAtBegin(unit.attackAnimDelay);

        bulletObjDict.Add(bulletId, bulletUnit);

        // For this config id the hit effect plays at once on the ground below the end point and is
        // then cleared, so the later hit spawns no effect.
        if(bullet.BulletConfigId == 1300263) {
            endPos.y = 0.0f;
            bulletUnit.DirectPlayHitEffect(endPos);
        }
    }

    private float maxRandomEndPos = 5.0f;
    /// <summary>
    /// 设置子弹的随机偏移量
    /// </summary>
    /// <param name="bullet"></param>
    /// <param name="bulletConfig"></param>
    /// <returns></returns>
    private Vector3 SetBulletRandomEndPos(AddBulletObjMsg bullet, BulletConfig bulletConfig) {
        BattleGroup targetGroup = battleGroupMgr.GetBattleGroup(bullet.targetId);
        if (targetGroup != null && targetGroup.UnitLen > 1) {
            // The spread radius is 10 against a multi-unit target group and 2 otherwise; the
            // initial 5 is always overwritten.
            maxRandomEndPos = 10.0f;
        } else {
            maxRandomEndPos = 2.0f;
        }

        float offsetAngle = UnityEngine.Random.value * 360.0f;
        float offsetDistance = UnityEngine.Random.value * maxRandomEndPos;
        // The offset lies in the XZ plane with length offsetDistance, since sin² + cos² = 1; for
        // example, a random value of 0.5 against a multi-unit group gives length 5. RandomPos 0
        // still draws the random values but returns zero.
        Vector3 offset = new Vector3(Mathf.Sin(offsetAngle) * offsetDistance, 0, Mathf.Cos(offsetAngle) * offsetDistance);
        if (bulletConfig.RandomPos == 0) {
            offset = Vector3.zero;
        }
        return offset;
    }

    public void TheBulletHit(int bulletId) {        
        BulletObjBase bullet;

        // Unknown ids are ignored. A repeated hit before the queue drains runs HitTarget again and
        // queues the id twice; DeleteBulletObj tolerates the duplicate because TryGetValue then
        // misses.
        if (bulletObjDict.TryGetValue(bulletId, out bullet)) {
            bullet.HitTarget();
            deleteList.Add(bulletId);

        }
    }

    private GameObject CreateBullet(int bulletId, string bulletRes, float bulletScale, Vector3 pos, Quaternion qua) {        
        // Objects come from the "BattleBullet" pool under bulletContainer, so pos and qua are
        // applied in that container's local space.
        GameObject bulletObj = PoolManager.Instance.GetAtPool("BattleBullet", bulletRes, bulletContainer);
        GameUtils.ResetShader(bulletObj);
        bulletObj.name = "bullet_" + bulletId;

        Transform transform = bulletObj.transform;
        transform.localPosition = pos;
        //设置缩放比
        transform.localScale = Vector3.one * bulletScale;
        transform.localRotation = qua;

        return bulletObj;
    }

    private void DeleteBulletObj() {
        while (deleteList.Count > 0) {
            int bulletId = deleteList[0];
            deleteList.RemoveAt(0);
            BulletObjBase bullet;
            if(bulletObjDict.TryGetValue(bulletId, out bullet)){
                bullet.Dispose();
            }
            bulletObjDict.Remove(bulletId);
        }
    }

    public void RecvMsg(int cmd, params object[] data) {
        if (cmd == MsgCMD.AddBulletObj) {
            AddBulletObjMsg msg = (AddBulletObjMsg)data[0];
            AddBulletObj(msg);
        }else if(cmd == MsgCMD.TheBulletHit) {
            TheBulletHitMsg msg = (TheBulletHitMsg)data[0];
            TheBulletHit(msg.bulletId);
        }
    }

    public void Dispose() {
        // Unsubscribing first stops new bullets or hits from arriving while the map is torn down.
        Message.Instance.Remove(MsgCMD.AddBulletObj, this);
        Message.Instance.Remove(MsgCMD.TheBulletHit, this);

        if (bulletObjDict != null) {
            foreach (var it in bulletObjDict.Values) {
                it.Dispose();
            }
            bulletObjDict.Clear();
            bulletObjDict = null;
        }
        battleGroupMgr = null;
    }
} 
