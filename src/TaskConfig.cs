using System;
using System.Collections.Generic;

//<summary>
//成就任务配置表 (4_task.xls)
//</summary>
public class TaskConfig : IConfig
{
    /// <summary>
    /// No Config attribute here. id is a plain public field.
    /// </summary>
    public int id;
    /// <summary>
    /// 任务类型
    /// </summary>
    public int Type;
    /// <summary>
    /// 成就条件类型
    /// </summary>
    public int condition;
    /// <summary>
    /// 需求数量
    /// </summary>
    public int num;

    /// <summary>
    /// 后任务
    /// </summary>
    public int next;
    /// <summary>
    /// 任务完成的奖励
    /// </summary>
    public Dictionary<string, List<int>> reward;

    /// <summary>
    /// 任务名
    /// </summary>
    public int name;
    /// <summary>
    /// 跳转页面
    /// </summary>
    public int skip;
    /// <summary>
    /// 描述
    /// </summary>
    public int desc;

    public void Init(string[] datas)
    {
    }
}
