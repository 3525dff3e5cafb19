using System.Collections.Generic;

#region 成就任务配置表 (1_mission.xls)

/// <summary>
/// Rows are keyed by id through the Config attribute. Condition and reward map a string key to a
/// list of ints.
/// </summary>
[Config("id")]
public class MissionConfig : IConfig
{
    public int id { get; private set; }

    public int unlock;      // 解锁等级
    public int quality;     // 任务品质
    public int weight;      // 权重
    public int next;        // 后续任务

    // 成就任务完成条件
    public Dictionary<string, List<int>> condition;
    // 任务完成的奖励
    public Dictionary<string, List<int>> reward;

    public int name;        // 任务名
    public int description; // 描述

    public int icon;        // 成就图标
    public int goToBigMap;  // 前往大世界地图 monsterGroup.xls Key
    
    public List<int> monsterList;  // 成就需求

    public void Init(string[] datas)
    {
    }
}

#endregion
