using System.Collections.Generic;

/// <summary>
/// 成长计划
/// </summary>
[Config("id")]
public class SixdayConfig : IConfig  //( 111_maintenanceCosts.xls)
{
    /// <summary>
    /// Each row holds three target levels and three score targets, each with its own reward
    /// dictionary.
    /// </summary>
    public int id { get; private set; }

    /// <summary>
    /// 序列
    /// </summary>
    public int order;
    /// <summary>
    /// 成长计划名称
    /// </summary>
    public int name;
    /// <summary>
    /// 成长类型
    /// </summary>
    public int type;
    /// <summary>
    /// 是否属于大规模战争-1：战斗,0：不要求战斗
    /// </summary>
    public int isMass;
    /// <summary>
    /// 成长计划目标名称
    /// </summary>
    public int targetName;
    /// <summary>
    /// 目标1
    /// </summary>
    public int targetLevel1;
    /// <summary>
    /// 目标2
    /// </summary>
    public int targetLevel2;
    /// <summary>
    /// 目标3
    /// </summary>
    public int targetLevel3;

    /// <summary>
    /// 目标1奖励
    /// </summary>
    public Dictionary<string, List<int>> reward1;
    /// <summary>
    /// 目标2奖励
    /// </summary>
    public Dictionary<string, List<int>> reward2;
    /// <summary>
    /// 目标3奖励
    /// </summary>
    public Dictionary<string, List<int>> reward3;

    /// <summary>
    /// 是否需要加入联盟
    /// </summary>
    public int isAlliance;

    /// <summary>
    /// 积分目标1
    /// </summary>
    public int score1;
    /// <summary>
    /// 积分目标2
    /// </summary>
    public int score2;
    /// <summary>
    /// 积分目标3
    /// </summary>
    public int score3;

    /// <summary>
    /// 积分完成条件1
    /// </summary>
    public int scorecondition1;
    /// <summary>
    /// 积分完成条件2
    /// </summary>
    public int scorecondition2;
    /// <summary>
    /// 积分完成条件3
    /// </summary>
    public int scorecondition3;

    /// <summary>
    /// tips and reminder are ints, like the other text references in this row.
    /// </summary>
    public int tips;
    public int reminder;

    /// <summary>
    /// 积分目标1奖励
    /// </summary>
    public Dictionary<string, List<int>> scoreReward1;
    /// <summary>
    /// 积分目标2奖励
    /// </summary>
    public Dictionary<string, List<int>> scoreReward2;
    /// <summary>
    /// 积分目标3奖励
    /// </summary>
    public Dictionary<string, List<int>> scoreReward3;

    /// <summary>
    /// 解锁后立刻领取的奖励
    /// </summary>
    public List<int> messageReward;

    public void Init(string[] datas)
    {
    }
}
