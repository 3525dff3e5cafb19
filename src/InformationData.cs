using UnityEngine;

/// <summary>
/// 消息类
/// </summary>
public	class	InformationData 
{
    public InformationType  type;	    // 类别
    public string           title;		// 标题
    public string           msg;		// 消息内容
    public string           icon;		// 头像
    public int              time;		// 时间
    public int              num;		// 重复个数
    public bool             isGift;     // 是否是礼包
    public object           data;       // 附带数据
}
