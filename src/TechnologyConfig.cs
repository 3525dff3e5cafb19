using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 研究科技配置表 xls (95_technology.xls)
/// </summary>
public class TechnologyConfig
{
    /// <summary>
    /// 研究ID
    /// </summary>
    public int id;

    /// <summary>
    /// 分类
    /// </summary>
    public int type;

    /// <summary>
    /// This class does not implement IConfig, so it has no Init.
    /// </summary>
    public int sort;

    /// <summary>
    /// 持续时间（小时）
    /// </summary>
    public int effectTime;

    /// <summary>
    /// 等级
    /// </summary>
    public int level;

    /// <summary>
    /// 升下一级id
    /// </summary>
    public int upgrade;

    /// <summary>
    /// 研究条件
    /// </summary>
    public Dictionary<string, List<int>> learningLimit;

    /// <summary>
    /// 研究扣除条件
    /// </summary>
    public Dictionary<string, List<int>> learningExpend;

    /// <summary>
    /// 研究时间（分钟）
    /// </summary>
    public int time;

    /// <summary>
    /// 玩家军队经验加成
    /// </summary>
    public int exp;

    public int parameter;
    public int name;
    public int description;
    public int icon;
}
