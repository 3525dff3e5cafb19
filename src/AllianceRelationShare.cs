/*
 * Keeps a shared record of how other alliances relate to the player's alliance. The ally, enemy
 * and subject lists are filled by the Set methods, and a single monarch id is stored alongside
 * them. GetRelation reads all of them back, and Clear wipes them. The Set methods skip duplicates
 * within a list but never remove an id from the other lists, so one id can sit in more than one
 * list.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LuaInterface;

public static class AllianceRelationShare {

    private static List<long> allyList;
    private static List<long> enemyList;
    private static List<long> subjectList;
    private static long monarch;

    static AllianceRelationShare() {
        allyList = new List<long>();
        enemyList = new List<long>();
        subjectList = new List<long>();

    }

    /// <summary>
    /// The checks run in a fixed order: ally, enemy, subject, then monarch, so an id found in
    /// several lists reports the first match. Ids of zero or below always give None, which also
    /// stops the cleared monarch value of 0 from matching.
    /// </summary>
    [NoToLua]
    public static eAllianceRelationType GetRelation(long allianceId) {
        if (allianceId > 0) {
            if (allyList.Contains(allianceId)) {
                return eAllianceRelationType.Ally;
            } else if (enemyList.Contains(allianceId)) {
                return eAllianceRelationType.Enemy;
            } else if (subjectList.Contains(allianceId)) {
                return eAllianceRelationType.MySubject;
            } else if (monarch.Equals(allianceId)) {
                return eAllianceRelationType.MyMonarch;
            }
        }
        return eAllianceRelationType.None;
    }

    public static void SetAlly(long allianceId) {
        if (!allyList.Contains(allianceId)) {
            allyList.Add(allianceId);
        }
    }

    public static void SetEnemy(long allianceId) {
        if (!enemyList.Contains(allianceId)) {
            enemyList.Add(allianceId);
        }
    }

    public static void SetSubject(long allianceId) {
        if (!subjectList.Contains(allianceId)) {
            subjectList.Add(allianceId);
        }
    }

    public static void SetMonarch(long allianceId) {
        monarch = allianceId;
    }

    public static void Clear() {
        allyList.Clear();
        enemyList.Clear();
        subjectList.Clear();
        monarch = 0;
    }
}
