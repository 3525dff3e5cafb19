/*
 * Keeps the client's copy of map marches, fed by server pushes. MarchInfoPush runs each DTO
 * through SetMarchData, which takes a MarchData from the pool or updates the stored one and tracks
 * the player's own marches in queueList. It then runs CheckMarchAttackEffect, which registers one
 * map attack effect per battling march at its end tile. RemoveMarch drops a march from all three
 * collections and either parks it in clientShowAttackMarch until its attack animation ends or
 * returns it to the pool. Query helpers scan marches by end tile, type and state, GetArmyPos
 * places an army by time, and Clear empties all state.
 */
using System.Collections.Generic;
using UnityEngine;

public class MarchDatabase {
    /// <summary>
    /// marchDic and marchList hold the same MarchData objects, because SetMarchData adds to both
    /// and RemoveMarch removes from both; the dictionary serves id lookups and the list serves
    /// ordered scans.
    /// </summary>
    private Dictionary<long, MarchData> marchDic;
    private List<MarchData> marchList;
    /// <summary>
    /// 自己的行军队列
    /// </summary>
    private List<MarchData> queueList;
    public MarchArmyData marchArmy;
    /// <summary>
    /// 行军id对应的攻击特效位置
    /// </summary>
    private Dictionary<long, int> attackEffectDic;
    /// <summary>
    /// Marches already removed from marchDic but held back from the pool because
    /// playClientAttackAnim was set; GetClientShowAttackMarch drops them once their animation end
    /// time passes.
    /// </summary>
    private List<MarchData> clientShowAttackMarch;
    public int marchQueue = 2;

    public MarchDatabase() {
        marchDic = new Dictionary<long, MarchData>();
        marchList = new List<MarchData>();
        queueList = new List<MarchData>();
        marchArmy = new MarchArmyData();
        attackEffectDic = new Dictionary<long, int>();
        clientShowAttackMarch = new List<MarchData>();
    }

    /// <summary>
    /// Written only by Clear: a map clear records whether own marches existed just before the lists
    /// were emptied, and any other clear resets it to false.
    /// </summary>
    public bool hasMarchQueue {
        get;
        private set;
    }

    public List<MarchData> GetClientShowAttackMarch() {
        int i = 0;
        // The index advances only when nothing is removed, since Remove shifts later items down;
        // for [A expired, B live], A is removed and B, now at index 0, is checked next. The caller
        // receives the internal list itself.
        while (i < clientShowAttackMarch.Count) {
            MarchData march = clientShowAttackMarch[i];
            if (march.clientAttackAnimEndTime < DatabaseManager.SysTimeMS) {
                clientShowAttackMarch.Remove(march);
            } else {
                i++;
            }
        }
        return clientShowAttackMarch;
    }

    public void MarchInfoPush(List<slg.protocol.MarchInfoDTO> infos) {
        for (int max = infos.Count, i = 0; i < max; i++) {
            SetMarchData(infos[i]);
            CheckMarchAttackEffect(infos[i]);
        }
    }

    public long SetMarchData(slg.protocol.MarchInfoDTO data) {
        MarchData march;
        bool changed = false;
        // For an unknown id a pooled object is set up and stored in both collections, and changed
        // is set, so a march that arrives already in battle gets SetBattleStart and the UI reset
        // below.
        if (!marchDic.TryGetValue(data.marchId, out march)) {
            march = MarchData.GetAtPool();
            march.id = data.marchId;
            march.isFormation = true;
            marchDic.Add(march.id, march);
            marchList.Add(march);
            changed = true;
        }
        // IsChange compares against the stored values, so it has to run before SetData overwrites
        // them.
        if (march.IsChange(data)) {
            changed = true;
            march.isFormation = true;
        }
        march.SetData(data);
        // Battle start fires only on creation or a real change, so repeated identical pushes for a
        // battling march do not restart it.
        if (changed && march.state == slg.protocol.MarchState.MARCH_STATE_BATTLE) {
            march.SetBattleStart();
        }
        if (march.isMy) {
            // IndexOf keeps one entry per own march across repeated pushes; MarchQueue is sent on
            // every push, while the march views are closed only when something changed.
            if (queueList.IndexOf(march) == -1) {
                queueList.Add(march);
            }
            Message.Instance.Send(MsgCMD.MarchQueue);
            if (changed) {
                UIManager.Instance.Hide("MarchSpeedUpView");
                UIManager.Instance.Hide("MarchRecallView");
                Message.Instance.Send(MsgCMD.CancelMapOperate);
                UIManager.Instance.Hide("MarchDetailsView");
            }
        }
        return march.id;
    }

    private void CheckMarchAttackEffect(slg.protocol.MarchInfoDTO data) {
        // An effect is added once per march id, only while the scene is the map and the pushed
        // state is battle; later pushes for that id are ignored until RemoveMarchAttackEffect
        // drops it.
        if (Global.sceneFSM.State == SceneState.Map && data.state == slg.protocol.MarchState.MARCH_STATE_BATTLE && !attackEffectDic.ContainsKey(data.marchId)) {
            int posKey = MapUtils.P2V(data.detail.endPos.x, data.detail.endPos.y);
            attackEffectDic[data.marchId] = posKey;
            Message.Instance.Send(MsgCMD.MapAddAttackEffect, data.marchId, posKey);
        }
    }

    public void RemoveMarchAttackEffect(long marchId) {
        int posKey;
        if (attackEffectDic.TryGetValue(marchId, out posKey)) {
            // The entry is removed before HasAttackEffect runs, so the check sees only other
            // marches at the same tile and the map effect stays while any of them remains.
            attackEffectDic.Remove(marchId);
            if (!HasAttackEffect(posKey)) {
                Message.Instance.Send(MsgCMD.MapRemoveAttackEffect, posKey);
            }
        }
    }

    public bool HasAttackEffect(int posX, int posY) {
        int posKey = MapUtils.P2V(posX, posY);
        return HasAttackEffect(posKey);
    }

    public bool HasAttackEffect(int posKey) {
        foreach (int key in attackEffectDic.Values) {
            if (key == posKey) {
                return true;
            }
        }
        return false;
    }

    public bool IsPlayAttackEffect(MarchData marchData) {
        // A march also counts as attacking when its mass march (massMarchId above 0) has an
        // effect.
        return attackEffectDic.ContainsKey(marchData.id) || (marchData.massMarchId > 0 && attackEffectDic.ContainsKey(marchData.massMarchId));
    }

    public void SetMarchTimer(long marchId, slg.protocol.MarchTimerDTO timer) {
        MarchData march;
        if (marchDic.TryGetValue(marchId, out march)) {
            march.SetTimer(timer);
        }
    }

    public MarchData GetMarchData(long marchId) {
        MarchData march;
        marchDic.TryGetValue(marchId, out march);
        return march;
    }

    public MarchData GetMarchData(int posX, int posY) {
        MarchData march;
        // Only the player's own marches are searched; the first one ending at the tile wins, and
        // null means none.
        for (int i = 0, max = queueList.Count; i < max; i++) {
            march = queueList[i];
            if (march != null && march.endX == posX && march.endY == posY) {
                return march;
            }
        }
        return null;
    }

    public bool IsHaveMarchAllianceBanckQueue() {
        MarchData march;
        for (int i = 0, max = queueList.Count; i < max; i++) {
            march = queueList[i];
            if (march != null && march.type == slg.protocol.MarchType.MARCH_TRANSPORT) {
                return true;
            }
        }
        return false;
    }

    public bool IsCollectAllianceRes(int posX, int posY) {
        MarchData march;
        for (int i = 0, max = queueList.Count; i < max; i++) {
            march = queueList[i];
            if (march != null && march.endX == posX && march.endY == posY && march.state == slg.protocol.MarchState.MARCH_STATE_STANDBY) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike IsCollectAllianceRes, any state except BACKWARD matches here.
    /// </summary>
    public MarchData GetCollectAllianceRes(int posX, int posY) {
        MarchData march;
        for (int i = 0, max = queueList.Count; i < max; i++) {
            march = queueList[i];
            if (march != null && march.endX == posX && march.endY == posY && march.state != slg.protocol.MarchState.MARCH_STATE_BACKWARD) {
                return march;
            }
        }
        return null;
    }

    public bool IsPlayerGoto(int posX, int posY) {
        MarchData march;
        // Scans every known march, other players' included.
        for (int i = 0, max = marchList.Count; i < max; i++) {
            march = marchList[i];
            if (march.endX == posX && march.endY == posY) {
                if (march.state == slg.protocol.MarchState.MARCH_STATE_STANDBY || march.state == slg.protocol.MarchState.MARCH_STATE_BATTLE) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 移除已到达的其他玩家行军
    /// </summary>
    public void AutoRemoveOtherPlayerMarchData() {
        // Ids are collected first because RemoveMarch changes marchDic, and changing a Dictionary
        // while enumerating it throws InvalidOperationException.
        List<long> removeIds = new List<long>();
        foreach (MarchData march in marchDic.Values) {
            if (!march.isMy) {
                if (march.state == slg.protocol.MarchState.MARCH_STATE_FORWARD || march.state == slg.protocol.MarchState.MARCH_STATE_BACKWARD) {
                    // The march must have reached its end time and the clock must be more than one
                    // SysTimeMS unit past its otherPlayerAutoRemoveTime; own marches are never
                    // removed here.
                    if (march.endTime <= DatabaseManager.SysTimeMS && march.otherPlayerAutoRemoveTime + 1d < DatabaseManager.SysTimeMS) {
                        removeIds.Add(march.id);
                    }
                }
            }
        }
        foreach (long id in removeIds) {
            RemoveMarch(id);
        }
    }

    public void RemoveMarch(long marchId) {
        MarchData march;
        if (marchDic.TryGetValue(marchId, out march)) {
            // After this, lookups by id fail; a pending client attack animation keeps the object
            // reachable only through GetClientShowAttackMarch.
            marchList.Remove(march);
            marchDic.Remove(marchId);
            queueList.Remove(march);
            if (march.playClientAttackAnim) {
                clientShowAttackMarch.Add(march);
            } else {
                MarchData.AddToPool(march);
            }
            UIManager.Instance.Hide("MarchSpeedUpView");
            UIManager.Instance.Hide("MarchRecallView");
            UIManager.Instance.Hide("MarchDetailsView");
            UIManager.Instance.Hide("AllianceBankMarchDetailView");
            Message.Instance.Send(MsgCMD.MarchQueue);
            Message.Instance.Send(MsgCMD.CancelMapOperate);
        }
    }

    public Vector3 GetArmyPos(MarchData marchData) {
        // With an attack effect playing for the march or its mass march, distance stays 0 and the
        // army is drawn at armyStartPos.
        Vector3 direction = marchData.armyEndPos - marchData.armyStartPos;
        float totalDistance = direction.magnitude;
        float distance = 0f;
        if (!IsPlayAttackEffect(marchData)) {
            double now = DatabaseManager.SysTimeMS;
            // Three-segment timing: front distance until blBeginTime, center distance until
            // blEndTime, back distance until endTime. Example: startTime 0, blBeginTime 100,
            // blEndTime 300, front 10, center 20; at now 200 the distance is
            // (200-100)/(300-100)*20 + 10 = 20.
            if (marchData.blCenterDistance > 0f) {
                if (now < marchData.blBeginTime) {
                    distance = (float)((now - marchData.startTime) / (marchData.blBeginTime - marchData.startTime) * marchData.blFrontDistance);
                } else if (now >= marchData.blBeginTime && now <= marchData.blEndTime) {
                    distance = (float)((now - marchData.blBeginTime) / (marchData.blEndTime - marchData.blBeginTime) * marchData.blCenterDistance);
                    distance += marchData.blFrontDistance;
                } else {
                    distance = (float)((now - marchData.blEndTime) / (marchData.endTime - marchData.blEndTime) * marchData.blBackDistance);
                    distance += marchData.blFrontDistance + marchData.blCenterDistance;
                }
            } else {
                // Remaining time is clamped at 0 so the army stops at armyEndPos after endTime.
                // Example: originalTime 1000 with 250 left gives 750/1000, three quarters of the
                // way.
                double leftTime = marchData.endTime - now;
                leftTime = leftTime < 0d ? 0d : leftTime;
                distance = (float)((marchData.originalTime - leftTime) / marchData.originalTime) * totalDistance;
            }
        }
        Vector3 pos = marchData.armyStartPos;
        // When start equals end the normalized vector is zero and the start position is returned.
        pos += direction.normalized * distance;
        return pos;
    }

    public List<MarchData> GetMarchList() {
        return marchList;
    }

    public List<MarchData> GetQueues() {
        // Sorts the internal list in place on each call, by id ascending with null entries last.
        queueList.Sort(QueueSort);
        return queueList;
    }

    private static int QueueSort(MarchData x, MarchData y) {
        if (x == null) {
            if (y == null) {
                return 0;
            }
            return 1;
        }
        if (y == null) {
            return -1;
        }
        return x.id.CompareTo(y.id);
    }

    /// <summary>
    /// 是否还有空闲的行军队列
    /// </summary>
    public bool IsMarch() {
        // True while fewer own marches exist than marchQueue allows, e.g. 1 of 2.
        return queueList.Count < marchQueue;
    }

    public bool IsArmyHelp(int posX, int posY) {
        // Only the first own march ending at the tile is examined.
        MarchData march = GetMarchData(posX, posY);
        if (march != null && march.type == slg.protocol.MarchType.MARCH_REINFORCE && march.state != slg.protocol.MarchState.MARCH_STATE_BACKWARD) {
            return true;
        }
        return false;
    }

    public bool IsMyOrAllianceArmy(MarchData marchData) {
        // An attacker without an alliance passes 0, which IsSameAlliance never matches, leaving
        // only the player id check.
        long allianceId = marchData.attacker.alliance == null ? 0 : marchData.attacker.alliance.id;
        return DatabaseManager.PlayerDatabase.IsMyOrAlliancePlayer(marchData.attacker.id, allianceId);
    }

    public void ClearFromMap() {
    }

    public void Clear(bool isMapClear = false) {
        if (isMapClear) {
            hasMarchQueue = queueList.Count > 0;
        } else {
            hasMarchQueue = false;
        }
        marchDic.Clear();
        marchList.Clear();
        queueList.Clear();
        marchArmy.Clear();
        clientShowAttackMarch.Clear();
        attackEffectDic.Clear();
    }

    public void MarchStartResponse(long marchId) {
        // The sound id is set only while still unset (-1); the setup views close and the scene
        // switches to the map with the queue view.
        if (DatabaseManager.MapDatabase.startSoundId == -1) {
            DatabaseManager.MapDatabase.startSoundId = 342;
        }
        UIManager.Instance.Hide("EmbattleView");
        UIManager.Instance.Hide("MarchSpyView");
        Global.sceneFSM.State = SceneState.Map;
        UIManager.Instance.Show("MarchQueueView", new object[0]);
    }

    public void MarchSpeedUpResponse(long marchId) {
        MarchData march = GetMarchData(marchId);
        if (march != null) {
            Message.Instance.Send(MsgCMD.MarchSpeedUp, march);
            // The map query is queued through TimerManager instead of being sent right away.
            TimerManager.Instance.Add((int value) => {
                DatabaseManager.MapDatabase.MapQueryRequest();
            }, 0.1f, 1, false);
        }
    }

    public void MarchRecallResponse(long marchId) {
        UIManager.Instance.Hide("MarchRecallView");
        // Only the first open view in this order is refreshed.
        if (UIManager.Instance.IsShow("AllianceBuildDestailView")) {
            UIManager.Instance.Hide("AllianceBuildDestailView");
            UIManager.Instance.ShowLua("MainView", UILayer.Default, false, new object[0]);
        } else if (UIManager.Instance.IsShow("EmbassyView")) {
            Message.Instance.Send(MsgCMD.HelpArmyRefresh, marchId);
        } else if (UIManager.Instance.IsShow("MassView")) {
            Message.Instance.Send(MsgCMD.MassArmyChangeRefresh);
        } else if (UIManager.Instance.IsShow("PrinceBuildFunctionView")) {
            Message.Instance.Send(MsgCMD.PrinceBuildDetailRefresh);
        }
    }

    public void MarchEventPush(long marchId, slg.protocol.MarchEventType type) {
        // Tips appear only while MainView is shown: one text for BACKWARD_ARRIVED, another for
        // every other event type.
        if (!UIManager.Instance.IsShow("MainView")) {
            return;
        }
        if (type == slg.protocol.MarchEventType.BACKWARD_ARRIVED) {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("MarchEventBack"), false);
        } else {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("MarchEventFward"), false);
        }
    }
}
