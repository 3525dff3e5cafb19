/*
 * Tracks live military situations (war situations and attacked alliance buildings) in one
 * dictionary keyed by a hash of each entry's gfbID. A full fetch clears the dictionary and replays
 * the lists without alerts, while later pushes merge into it and may play the under-attack sound
 * or ask for building detail updates. Every change ends in SetMiliTrackPoint, which recounts the
 * entries and publishes the totals to track points and the under-attack flag.
 */
using Dragon;
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class MilitaryDatabase
{
    /// <summary>
    /// Shared by war and building situations. Both kinds take their key from GameUtils.GetHashCode
    /// of gfbID, so they live in one namespace.
    /// </summary>
    public Dictionary<string, MilitaryData> MilitaryDic;

    public MilitaryDatabase()
    {
        MilitaryDic = new Dictionary<string, MilitaryData>();
    }

    #region
    public void RefrshMilitary()
    {
    }
    #endregion

    #region
    /// <summary>
    /// 军情战报获取
    /// </summary>
    /// <param name="warSituations"></param>
    /// <param name="buildSituations"></param>
    public void WarSituation(List<WarSituationInfo> warSituations, List<BuildSituationInfo> buildSituations)
    {
        // A full fetch replaces the state. isPush false skips the sound and the detail requests
        // that only live pushes should trigger.
        MilitaryDic.Clear();
        WarSituationPush(warSituations, buildSituations, false);
    }

    /// <summary>
    /// 军情战报推送
    /// </summary>
    /// <param name="warSituations"></param>
    /// <param name="buildSituations"></param>
    /// <param name="isPush"></param>
    public void WarSituationPush(List<WarSituationInfo> warSituations, List<BuildSituationInfo> buildSituations, bool isPush = true)
    {
        if (warSituations != null && warSituations.Count > 0)
        {
            UpdateMilitary(warSituations);

            // Alerts run only for live pushes, after the dictionary is updated.
            if (isPush)
            {
                CheckUpAllianceDefencer(warSituations);
                CheckUnderAttack(warSituations);
            }
        }

        if (buildSituations != null && buildSituations.Count > 0)
        {
            UpdataMilitary(buildSituations);
            if (isPush)
            {
                CheckUpAlliBuildMilitary(buildSituations);
            }
        }

        // Runs even when both lists are empty, so the track points always reflect the dictionary.
        SetMiliTrackPoint();
    }

    private void UpdataMilitary(List<BuildSituationInfo> buildSituations)
    {
        AllianceBuildDatabase database = DatabaseManager.AllianceBuildDatabase;
        for (int i = 0, max = buildSituations.Count; i < max; i++)
        {
            var buildSituation = buildSituations[i];
            string keyId = GameUtils.GetHashCode(buildSituation.gfbID);
            int hp = buildSituation.iHpNow;
            // GetMaxHp returns 0 for build statuses other than 0 or 1, so such entries stay only
            // when iIsHave is -1.
            int maxHp = database.GetMaxHp(buildSituation.iBuildID, buildSituation.iBuildStatus);
            if (!MilitaryDic.ContainsKey(keyId))
            {
                // A building entry stays while it has HP and is either damaged or marked -1.
                // Example: hp 500 of 1000 is kept, a full-HP entry with iIsHave 1 is removed, and
                // hp 0 is always removed.
                if (hp > 0 && (hp < maxHp || buildSituation.iIsHave == -1))
                {
                    MilitaryDic.Add(keyId, new MilitaryData(keyId, buildSituation));
                }
            }
            else
            {
                if (hp > 0 && (hp < maxHp || buildSituation.iIsHave == -1))
                {
                    MilitaryDic[keyId].ResetData(buildSituation);
                }
                else
                {
                    RemoveMilitary(keyId);
                }
            }
        }
    }

    /// <summary>
    /// 刷新军情
    /// </summary>
    /// <param name="warSituations"></param>
    private void UpdateMilitary(List<WarSituationInfo> warSituations)
    {
        WarSituationInfo situationInfo;
        MilitaryData mData;

        for (int i = 0, max = warSituations.Count; i < max; i++)
        {
            situationInfo = warSituations[i];
            // Entries with no attacker, or with no defender and no warBuild, are logged and
            // skipped. The log text names which side lacks players.
            if (situationInfo.attacker.Count <= 0 || (situationInfo.defencer.Count <= 0 && situationInfo.warBuild == null))
            {
                GameUtils.LogError(situationInfo.attacker.Count <= 0 ? "军情攻击方没有玩家数据" : "军情防守方没有玩家数据");
                continue;
            }
            else
            {
                string key = GameUtils.GetHashCode(situationInfo.gfbID);

                if (!MilitaryDic.TryGetValue(key, out mData))
                {
                    // Only entries whose last is positive are created, and those whose type
                    // resolves to None are dropped.
                    if (situationInfo.last > 0)
                    {
                        mData = new MilitaryData(key, situationInfo);
                        if (mData.type != eMilitaryType.None)
                            MilitaryDic.Add(key, mData);
                    }
                }
                else
                {
                    if (situationInfo.last > 0)
                    {
                        mData.ResetData(situationInfo);
                    }
                    else
                    {
                        // A last of zero or less means the situation ended, so the entry is
                        // removed, which also refreshes the track points.
                        RemoveMilitary(key);
                    }
                }
            }
        }
    }

    private void CheckUpAllianceDefencer(List<WarSituationInfo> warSituations)
    {
        string id = DatabaseManager.PlayerDatabase.Player.allianceId.ToString();
        if (!string.IsNullOrEmpty(id))
        {
            for (int i = 0; i < warSituations.Count; i++)
            {
                var situationInfo = warSituations[i];
                if (situationInfo.attacker.Count <= 0 || situationInfo.defencer.Count <= 0)
                {
                    continue;
                }
                if (situationInfo.defencer != null && situationInfo.defencer.Count > 0
                    && situationInfo.defencer[0].gid == id)
                {
                    return;
                }
            }
        }
    }

    private void CheckUnderAttack(List<WarSituationInfo> warSituations)
    {
        for (int i = 0; i < warSituations.Count; i++)
        {
            var situationInfo = warSituations[i];
            // The sound plays once per push, on the first situation whose first defender is the
            // current player.
            if (situationInfo.defencer != null && situationInfo.defencer.Count > 0
                && situationInfo.defencer[0].uid == DatabaseManager.PlayerDatabase.Player.pid)
            {
                // 播放遭遇警报
                SoundManager.Instance.PlaySound(339);
                return;
            }
        }
    }

    /// <summary>
    /// 检测是否需要主动请求联盟建筑的军情
    /// </summary>
    /// <param name="buildSituations"></param>
    private void CheckUpAlliBuildMilitary(List<BuildSituationInfo> buildSituations)
    {
        for (int i = 0; i < buildSituations.Count; i++)
        {
            var situationInfo = buildSituations[i];
            // Each building situation that has attackers sends one AlliBuildDesChange with its
            // building key, so one push can send several messages.
            if (situationInfo.attacker.Count <= 0)
            {
                continue;
            }
            Message.Instance.Send(MsgCMD.AlliBuildDesChange, situationInfo.sBuildKey);
        }
    }

    private void SetMiliTrackPoint()
    {
        int count = 0;
        long uid = DatabaseManager.PlayerDatabase.Player.pid;
        foreach (var mData in MilitaryDic.Values)
        {
            if (mData.type == eMilitaryType.Defense)
            {
                // Only defense entries whose first own player is the current player count as
                // attacks on them.
                if (mData.selfPlayer[0].uid == uid)
                    count++;
            }
        }
        DatabaseManager.BuildingTipDatabase.IsUnderAttack = count > 0;
        TrackPointManager.Instance.SetPoint(231, count);
        // Point 231 gets the own-defense count and point 230 the total number of situations.
        TrackPointManager.Instance.SetPoint(230, MilitaryDic.Count);
    }
    #endregion

    /// <summary>
    /// Collects the first own player of every defense entry, whoever that player is.
    /// </summary>
    public List<WarPlayer> GetAllianceDefencerList()
    {
        List<WarPlayer> defencerList = new List<WarPlayer>();
        string allianceId = DatabaseManager.PlayerDatabase.Player.allianceId.ToString();
        foreach (var mData in MilitaryDic.Values)
        {
            if (mData.type == eMilitaryType.Defense)
            {
                defencerList.Add(mData.selfPlayer[0]);
            }
        }
        return defencerList;
    }

    /// <summary>
    /// 剔除失效军情
    /// </summary>
    /// <param name="id"></param>
    public void RemoveMilitary(string id)
    {
        // Unknown ids are ignored, and the track points are only recalculated when something was
        // actually removed.
        if (MilitaryDic.ContainsKey(id))
        {
            MilitaryDic.Remove(id);
            SetMiliTrackPoint();
        }
    }

    /// <summary>
    /// 是否正在为此坐标发起集结
    /// </summary>
    /// <param name="posX"></param>
    /// <param name="posY"></param>
    /// <returns></returns>
    public bool IsMassToTarget(int posX, int posY)
    {
        Position pos;
        long uid = DatabaseManager.PlayerDatabase.Player.pid;
        foreach (var mData in MilitaryDic.Values)
        {
            if (mData.type == eMilitaryType.Mass || mData.type == eMilitaryType.MassAttack)
            {
                // Matches mass entries started by the current player, comparing the first target's
                // position with the given coordinates.
                if (mData.selfPlayer[0].uid == uid)
                {
                    pos = mData.otherPlayer[0].pos;
                    if (pos.x == posX && pos.y == posY)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
