/*
 * Records start and end times per skill id in BuildingTipDatabase.loardSkillTime and asks Lua for
 * skill names.
 */
using UnityEngine;
using System.Collections.Generic;
public static class LoardSkillShare {

    static LoardSkillShare()
    {
        
    }


    public static void SetTime(int skillID,int startTime, int endTTime)
    {
        Dictionary<int, BuildingTimeData> loardSkillTimeDic = DatabaseManager.BuildingTipDatabase.loardSkillTime;
        BuildingTimeData bTimeData;
        // An existing entry for the skill id is reused, so the dictionary keeps the same object
        // and only its times change. A new entry is created the first time an id is seen.
        if (loardSkillTimeDic.ContainsKey(skillID))
        {
            bTimeData = loardSkillTimeDic[skillID];
        }
        else
        {
            bTimeData = new BuildingTimeData();
            loardSkillTimeDic.Add(skillID, bTimeData);
        }
        bTimeData.startTime = startTime;
        bTimeData.endTime = endTTime;
    }

    public static string GetSkillName(int type)
    {
        object[] obj = LuaUtils.CallFunction("LuaHelper", "GetSkillName",type);
        // The first Lua return value is taken as the name.
        return obj[0].ToString();
    }
}
