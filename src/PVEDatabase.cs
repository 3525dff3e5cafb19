/*
 * Holds PVE state for castle monsters and the battle in progress. MonsterListPush syncs monster
 * slots by index and announces additions and removals. BattleStartRequest sends the chosen
 * formation against currentAtkMonsterIndex, BattleStartResponse records the battle id and loads
 * formations, and BattleEndRequest reports the result with that same id and index. So the index
 * must be set before starting, and the response must arrive before the end request.
 */
using slg.protocol;
using System.Collections.Generic;
using UnityEngine;

public class PVEDatabase
{
    /// <summary>
    /// Keyed by slot index in the pushed monster list, not by monster config id.
    /// </summary>
    private Dictionary<int, CastleMonsterData> castleMonsterDict;

    /// <summary>
    /// 当前激活的城堡怪物index
    /// </summary>
    public int currentAtkMonsterIndex;

    /// <summary>
    /// 当前战斗Id
    /// </summary>
    public long currentPVEBattleId;

    public PVEDatabase()
    {
        castleMonsterDict = new Dictionary<int, CastleMonsterData>();
    }

    public Dictionary<int, CastleMonsterData> CastleMonsterDict
    {
        get { return castleMonsterDict; }
    }

    public void MonsterListPush(List<int> monsterList)
    {
        for (int i = 0; i < monsterList.Count; i++)
        {
            var configId = monsterList[i];
            // A config id of 0 or less marks the slot as defeated. The slot is removed and a
            // delete message is sent even if it was not present.
            if (configId <= 0)
            {
                /*说明怪物被击败了*/
                castleMonsterDict.Remove(i);
                Message.Instance.Send(MsgCMD.DeleteCastleMonster, i);
                continue;
            }
            // Only new slots are added and announced. A slot already present keeps its existing
            // data even when the pushed config id differs.
            if (!castleMonsterDict.ContainsKey(i))
            {
                var monster = new CastleMonsterData();
                monster.index = i;
                monster.monsterId = configId;
                castleMonsterDict.Add(i, monster);
                Message.Instance.Send(MsgCMD.AddCastleMonster, monster);
            }
        }
    }

    /// <summary>
    /// 战斗开始请求
    /// </summary>
    /// <param name="myFormation"></param>
    public void BattleStartRequest(Dictionary<int, EmbattleData> myFormation)
    {
        BattleStartRequest request = new BattleStartRequest();
        // The target comes from currentAtkMonsterIndex, which has to be set before this call.
        request.monsterIndex = currentAtkMonsterIndex;
        EmbattleData eData;
        foreach (var entry in myFormation)
        {
            eData = entry.Value;
            FormationDTO formation = new FormationDTO()
            {
                formationId = eData.formationId,
                type = (UnitType)eData.UnitType,
                configId = eData.configId,
                position = eData.placeGridV,
                count = eData.count
            };
            request.formations.Add(formation);
        }

        Client.Instance.ClientSender.BattleStartRequest(request);
    }

    public void BattleStartResponse(BattleStartDTO res, long battleId)
    {
        // Stored so BattleEndRequest can refer to this battle.
        currentPVEBattleId = battleId;
        BattleGlobalData.Instance.SetActorFormation(res.formations, true);
        BattleGlobalData.Instance.SetActorAddition(res.addition, true);

        // In a test battle the same formations are also loaded as the other side (false), and
        // defense buildings are set up for the test.
        if (DatabaseManager.BattleDatabase.sceneType == BattleSceneType.TestBattle)
        {
            BattleGlobalData.Instance.SetActorFormation(res.formations, false);
            BattleGlobalData.Instance.SetDefenseBuildingTest();
        }

        Message.Instance.Send(BattleMsgCMD.BattleStart);
    }

    public void BattleEndRequest(BattleEndStatData statData)
    {
        BattleEndRequest request = new BattleEndRequest();
        // Uses the id from BattleStartResponse. Before any response it is the default 0.
        request.battleId = currentPVEBattleId;

        BattleEndDTO end = new BattleEndDTO();
        request.battleEnd = end;
        end.isWin = statData.isWin;
        end.monsterIndex = currentAtkMonsterIndex;
        end.operations = statData.battleOperations;

        // Each surviving unit is reported with only its position, number and config id.
        int count = statData.leftFormations.Count;
        UnitBaseData unit;
        for (int i = 0; i < count; i++)
        {
            unit = statData.leftFormations[i];
            FormationDTO formation = new FormationDTO()
            {
                position = unit.placeGridV,
                count = unit.number,
                configId = unit.configId
            };
            end.formations.Add(formation);
        }
        Client.Instance.ClientSender.BattleEndRequest(request);
    }

    public void Clear()
    {
        castleMonsterDict.Clear();
    }
}
