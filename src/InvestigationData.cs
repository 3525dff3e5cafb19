using UnityEngine;

/// <summary>
/// 侦查数据类
/// </summary>
public	class	InvestigationData 
{
    public string   title;		// 标题
    public string   msg;		// 消息内容
    public string   icon;		// 头像
    public int      time;		// 时间
    public bool     isNew;    //是否已读
}
