using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 研究科技配置表 xls (97_roundle_research.xls)
/// </summary>
public class RoundleConfig : IConfig
{
    /// <summary>
    /// 研究ID
    /// </summary>
    public int id;

    /// <summary>
    /// 类型
    /// </summary>
    public int type;

    /// <summary>
    /// 产出
    /// </summary>
    public int output;
    /// <summary>
    /// 一组轮盘几选一
    /// </summary>
    public int item;
    /// <summary>
    /// 普通大奖产出概率
    /// </summary>
    public int chances;
    /// <summary>
    /// 被移除的
    /// </summary>
    public List<int> remove;

    /// <summary>
    /// 关卡名称
    /// </summary>
    public string name;

    /// <summary>
    /// icon is an int here, not a resource name.
    /// </summary>
    public int icon;

    public void Init(string[] datas)
    {
    }
}
