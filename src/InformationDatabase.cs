/*
 * Keeps the client's system mail and hospital reports. Each Set method rebuilds its list from a
 * server list, counts unread items, sorts newest first, then publishes the unread count to a track
 * point and sends a refresh message. Read and delete methods find an item by id and keep the
 * unread counter and its track point in step; delete also swaps the detail view for the list view.
 * The system-mail methods use track point 203 and the hospital methods use 206.
 */
using Dragon;
using System;
using System.Collections.Generic;

public class InformationDatabase
{
    /// <summary>
    /// 系统邮件信息列表
    /// </summary>
    private List<SystemInfoData> systemInfos;

    /// <summary>
    /// 未读系统邮件的数量
    /// </summary>
    private int unReadSystemInfoNum;

    /// <summary>
    /// 医院信息列表
    /// </summary>
    private List<HospitalInfoData> hospitalInfos;

    /// <summary>
    /// 未读医院信息的数量
    /// </summary>
    private int unReadHospitalInfoNum;

    public InformationDatabase()
    {
        systemInfos = new List<SystemInfoData>();
        hospitalInfos = new List<HospitalInfoData>();
    }

    #region 系统邮件信息

    /// <summary>
    /// 设置系统邮件列表
    /// </summary>
    /// <param name="list"></param>
    public void SetSystemInfo(List<MailInfo> list)
    {
        // The list and counter are rebuilt from scratch, so items missing from the new server list
        // disappear.
        systemInfos.Clear();
        unReadSystemInfoNum = 0;

        SystemInfoData systemInfo;
        MailInfo mailInfo;
        // list must be non-null, because Count is read without a check.
        int num = list.Count;
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                mailInfo = list[i];
                systemInfo = new SystemInfoData();
                systemInfo.id = (mailInfo.sMailID);
                systemInfo.type = (mailInfo.nType);
                systemInfo.title = (mailInfo.sName);
                systemInfo.desc = (mailInfo.sDescribe);
                systemInfo.content = (mailInfo.sContent);
                systemInfo.name = (mailInfo.sSenderName);
                systemInfo.icon = (mailInfo.nSenderIcon);
                systemInfo.time = (mailInfo.nSendTime);
                systemInfo.timeStr = (mailInfo.sSendTime);
                systemInfo.reward = (mailInfo.tReward);
                systemInfo.rank = (mailInfo.tRank);
                // arg is copied into a new list before the source is cleared, so the stored item
                // keeps its values. tReward was already assigned by reference, so only the
                // source's field is nulled afterward.
                systemInfo.arg = new List<string>(mailInfo.arg);
                mailInfo.arg.Clear();
                mailInfo.tReward = null;

                systemInfo.isRead = (mailInfo.nRead == 1);
                systemInfo.isRecv = (mailInfo.nGive == 1);
                // Unread means nRead is not 1. Example: nRead values 1, 0 and 2 give an unread
                // count of 2.
                unReadSystemInfoNum += systemInfo.isRead ? 0 : 1;

                systemInfos.Add(systemInfo);
            }

            // Sorted by time, newest first; see SystemInfoSort.
            systemInfos.Sort(SystemInfoSort);
        }
        TrackPointManager.Instance.SetPoint(203, unReadSystemInfoNum);
        Message.Instance.Send(MsgCMD.SystemInfo);
    }

    /// <summary>
    /// 已读系统邮件
    /// </summary>
    /// <param name="id"></param>
    public void ReadSystemInfo(string id)
    {
        int num = systemInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (systemInfos[i].id == id)
            {
                systemInfos[i].isRead = true;
                // The counter is decremented and republished for the first item whose id matches,
                // without checking whether it was already read.
                TrackPointManager.Instance.SetPoint(203, --unReadSystemInfoNum);
                break;
            }
        }
    }

    /// <summary>
    /// 领取系统邮件奖励
    /// </summary>
    /// <param name="id"></param>
    public void RecvSystemInfoReward(string id)
    {
        int num = systemInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (systemInfos[i].id == id)
            {
                systemInfos[i].isRecv = true;
                break;
            }
        }
        // The message and the "claimed" tip are sent even when no item matches the id.
        Message.Instance.Send(MsgCMD.SystemInfoRecvReward);
        UIHelper.Tip(LanguageManager.Instance.GetLanguage("ClaimedDailyTask"), true);
    }

    /// <summary>
    /// 删除系统邮件
    /// </summary>
    /// <param name="id"></param>
    public void DeleteSystemInfo(string id)
    {
        int num = systemInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (systemInfos[i].id == id)
            {
                // Only an unread item lowers the counter, since read ones were already subtracted.
                if (!systemInfos[i].isRead)
                {
                    TrackPointManager.Instance.SetPoint(203, --unReadSystemInfoNum);
                }
                // The loop breaks right after RemoveAt, so the shrinking list is never indexed
                // past its end.
                systemInfos.RemoveAt(i);
                break;
            }
        }

        // Refreshes listeners, closes the detail view, and returns to the mail list.
        Message.Instance.Send(MsgCMD.SystemInfo);
        UIManager.Instance.Hide("SystemInfoDetailsView");
        UIManager.Instance.Show("SystemInfoView");
    }

    /// <summary>
    /// 系统邮件列表
    /// </summary>
    public List<SystemInfoData> SystemInfos { get { return systemInfos; } }

    /// <summary>
    /// 未读系统邮件的数量
    /// </summary>
    public int UnReadSystemInfoNum { get { return unReadSystemInfoNum; } }

    /// <summary>
    /// Null items sort to the end, and larger times come first. Example: times 50, 90 and 70 sort
    /// as 90, 70, 50.
    /// </summary>
    private int SystemInfoSort(SystemInfoData a, SystemInfoData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            return 1;
        }
        else if (b == null)
        {
            return -1;
        }
        if (a.time > b.time)
        {
            return -1;
        }
        else if (a.time < b.time)
        {
            return 1;
        }
        return 0;
    }

    #endregion

    #region 医院信息

    /// <summary>
    /// 设置医院伤兵信息
    /// </summary>
    /// <param name="list"></param>
    public void SetHospitalInfo(List<HospitalDead> list)
    {
        hospitalInfos.Clear();
        unReadHospitalInfoNum = 0;

        HospitalInfoData hospitalInfo;
        HospitalDead armyInfo;
        int num = list.Count;
        if (num > 0)
        {
            for (int i = 0; i < num; i++)
            {
                armyInfo = list[i];
                hospitalInfo = new HospitalInfoData();
                hospitalInfo.id = (armyInfo.id);
                hospitalInfo.time = (armyInfo.sendtime);
                hospitalInfo.timeStr = (armyInfo.sendtimestr);
                // The soldier list and arg are copied into new lists before the sources are
                // cleared, so the stored report keeps its contents.
                hospitalInfo.armyList = new List<HospitalDeadSoldier>(armyInfo.list);

                armyInfo.list.Clear();
                hospitalInfo.arg = new List<string>(armyInfo.arg);
                armyInfo.arg.Clear();

                hospitalInfo.isRead = (armyInfo.read == 1);
                // Unread means read is not 1.
                unReadHospitalInfoNum += hospitalInfo.isRead ? 0 : 1;

                hospitalInfos.Add(hospitalInfo);
            }

            hospitalInfos.Sort(HospitalInfoSort);
        }

        // Published once, after all reports are counted.
        TrackPointManager.Instance.SetPoint(206, unReadHospitalInfoNum);
        Message.Instance.Send(MsgCMD.HospitalInfo);
    }

    /// <summary>
    /// 已读医院伤兵信息
    /// </summary>
    /// <param name="id"></param>
    public void ReadHospitalInfo(string id)
    {
        int num = hospitalInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (hospitalInfos[i].id == id)
            {
                hospitalInfos[i].isRead = true;
                // As with system mail, the first matching id decrements the counter without
                // checking whether it was already read.
                TrackPointManager.Instance.SetPoint(206, --unReadHospitalInfoNum);
                break;
            }
        }
    }

    /// <summary>
    /// 删除医院伤兵信息
    /// </summary>
    /// <param name="id"></param>
    public void DeleteHospitalInfo(string id)
    {
        int num = hospitalInfos.Count;
        for (int i = 0; i < num; i++)
        {
            if (hospitalInfos[i].id == id)
            {
                if (!hospitalInfos[i].isRead)
                {
                    // Only unread reports lower the counter.
                    TrackPointManager.Instance.SetPoint(206, --unReadHospitalInfoNum);
                }
                hospitalInfos.RemoveAt(i);
                break;
            }
        }
        Message.Instance.Send(MsgCMD.HospitalInfo);
        UIManager.Instance.Hide("HospitalInfoDetailsView");
        UIManager.Instance.Show("HospitalInfoView");
    }

    /// <summary>
    /// 医院伤兵列表
    /// </summary>
    public List<HospitalInfoData> HospitalInfos { get { return hospitalInfos; } }

    /// <summary>
    /// 未读医院伤兵数量
    /// </summary>
    public int UnReadHospitalInfoNum { get { return unReadHospitalInfoNum; } }

    /// <summary>
    /// Same ordering as SystemInfoSort: nulls last, newest time first.
    /// </summary>
    private int HospitalInfoSort(HospitalInfoData a, HospitalInfoData b)
    {
        if (a == null)
        {
            if (b == null)
            {
                return 0;
            }
            return 1;
        }
        else if (b == null)
        {
            return -1;
        }
        if (a.time > b.time)
        {
            return -1;
        }
        else if (a.time < b.time)
        {
            return 1;
        }
        return 0;
    }

    #endregion

    #region
    /// <summary>
    /// 获取有公会名称的玩家名
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public string GetWarPlayerName(WarPlayer data)
    {
        string nickname = string.Empty;
        // The guild name, when present, goes in parentheses before the nickname. Example: guild
        // "ABC" and nickname "Kay" give "(ABC)Kay". Without a guild the result is just the
        // nickname.
        if (data.gcname != null)
        {
            nickname = "(" + GameUtils.BytesToString(data.gcname) + ")";
        }
        nickname += GameUtils.BytesToString(data.nickname);
        return nickname;
    }
    #endregion

    /// <summary>
    /// Empties both lists but leaves the unread counters and their track points as they were.
    /// </summary>
    public void Clear()
    {
        systemInfos.Clear();
        hospitalInfos.Clear();
    }
}
