using System.Collections.Generic;

/// <summary>
/// 系统邮件表 (21_systemMails.xls)
/// </summary>
[Config("id")]
public class SystemMailConfig : IConfig
{
    /// <summary>
    /// name, shortDesc and desc are ints rather than text.
    /// </summary>
    public int id { get; private set; }
    /// <summary>
    /// 收件人 1通知2广告3奖励4福利
    /// </summary>
    public int player;
    /// <summary>
    /// 武力值图片
    /// </summary>
    public int icon;

    /// <summary>
    /// 邮件名称
    /// </summary>
    public int name;
    /// <summary>
    /// 邮件简述
    /// </summary>
    public int shortDesc;
    /// <summary>
    /// 邮件描述
    /// </summary>
    public int desc;
    /// <summary>
    /// 邮件奖励
    /// </summary>
    public Dictionary<string, List<int>> reward;

    public void Init(string[] datas)
    {
    }

}
