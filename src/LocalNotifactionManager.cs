/*
 * Schedules local push notifications through the platform SDK. They cover login reminders and
 * pending timers read from game databases: research, training, build queues, online reward, attack
 * protection, skill cooldowns and a next-day reward. SetData runs every scheduler, and each one
 * that schedules records a key and id in localNotifyIDs. Clear uses that map to cancel those ids
 * and then empties it. Several schedulers call Dictionary.Add without a key check, so Clear must
 * run between two SetData calls. Each delay is an end time minus DatabaseManager.SysTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalNotifactionManager
{
    public static readonly LocalNotifactionManager Instance = new LocalNotifactionManager();
    /// <summary>
    /// Maps a category key to the notification id scheduled for it; Clear cancels exactly these
    /// ids.
    /// </summary>
    private Dictionary<string ,string> localNotifyIDs = new Dictionary<string,string>();
    public LocalNotifactionManager()
    {

    }
    public void SetData()
    {
        SetLogin();//登录推送
        SetTechnology();//科技推送
        SetArmy();//军队推送
        SetBuildingUpLv();//建造/升级推送
        SetOnlineGift();//在线礼包/保护推送
        SetSkillCanUse();//技能恢复推送
        NextDayGiveAwayHero();//次日推送
    }

    public void Clear()
    {

        if (Global.isUseSdk)
        {
            // Cancellation only happens with the SDK, but the map is emptied either way.
            foreach (string localNotifyID in localNotifyIDs.Values)
            {
                PlatformManager.platfrom.CancleLoclPushNotify(localNotifyID);
            }
        }
        localNotifyIDs.Clear();
    }
    //登录
    void SetLogin()
    {
        // The three login ids are recorded even without the SDK; the ContainsKey guards let
        // repeated calls pass without throwing.
        if (!localNotifyIDs.ContainsKey("Login1day"))
        {
            localNotifyIDs.Add("Login1day", "1001");
        }
        if (!localNotifyIDs.ContainsKey("Login3day"))
        {
            localNotifyIDs.Add("Login3day", "1002");
        }
        if (!localNotifyIDs.ContainsKey("Login7day"))
        {
            localNotifyIDs.Add("Login7day", "1003");
        }

        if (Global.isUseSdk)
        {
            // Fires 1, 3 and 7 days later; 24 * 60 * 60 is 86400 seconds, and the day count fills
            // the {0} slot of the content text.
            PlatformManager.platfrom.LocalPushNotify("1001", LanguageManager.Instance.GetLanguage("Notification_Title"), string.Format(LanguageManager.Instance.GetLanguage("Notification_Content"), 1), 24 * 60 * 60);
            PlatformManager.platfrom.LocalPushNotify("1002", LanguageManager.Instance.GetLanguage("Notification_Title"), string.Format(LanguageManager.Instance.GetLanguage("Notification_Content"), 3), 3 * 24 * 60 * 60);
            PlatformManager.platfrom.LocalPushNotify("1003", LanguageManager.Instance.GetLanguage("Notification_Title"), string.Format(LanguageManager.Instance.GetLanguage("Notification_Content"), 7), 7 * 24 * 60 * 60);
        }
    }
    //科技研究
    void SetTechnology()
    {
        if (Global.isUseSdk)
        {

            // A null result means no research timer, so nothing is scheduled.
            BuildingTimeData data = TechShare.GetTechTime();
            if (data != null)
            {
                TimerTaskEntity timetask = TimerTaskManager.Instance.GetTimerTask(TechShare.timerTaskId);
                if (timetask != null)
                {
                    // The level shown is the one being reached: the current level plus one.
                    int techLv = TechShare.GetTechLevel(timetask.targetId) + 1;
                    string desc = string.Format(LanguageManager.Instance.GetLanguage("LevelCompleteTo"), TechShare.GetTechName(timetask.targetId), techLv);//XXX等级研究完成
                    // Remaining time, e.g. endTime 5000 with SysTime 4200 gives 800.
                    int lastTime = data.endTime - DatabaseManager.SysTime;
                    if (Global.isUseSdk)
                    {
                        PlatformManager.platfrom.LocalPushNotify("1004", LanguageManager.Instance.GetLanguage("Notification_Title"), desc, lastTime.ToString());
                        localNotifyIDs.Add("Technology", "1004");
                        Debug.Log("加入推送" + desc + ":" + lastTime.ToString());
                    }
                }
            }

        }
    }
    //军队训练
    void SetArmy()
    {
        // Picks the latest future end among training timers, so one notification covers the last
        // batch to finish.
        Dictionary<int, BuildingTimeData> data = DatabaseManager.BuildingTipDatabase.trainingTime;
        if (data.Keys.Count > 0)
        {
            int endTime = 0;
            int thisIndex = 0;
            bool isFirst = true;
            foreach (int key in data.Keys)
            {
                // The first entry seeds endTime even if it has already passed; a later entry
                // replaces it only when it is both later and still in the future.
                if (isFirst)
                {
                    endTime = data[key].endTime;
                    thisIndex = key;
                    isFirst = false;
                }
                // E.g. with SysTime 150 and ends 100, 300, 200: 100 seeds, 300 replaces it, 200
                // does not, leaving a delay of 150.
                if (endTime < data[key].endTime && data[key].endTime > DatabaseManager.SysTime)
                {
                    endTime = data[key].endTime;
                    thisIndex = key;
                }
            }
            // Skips the case where the seed was never replaced and already lies in the past.
            if (endTime > 0 && endTime > DatabaseManager.SysTime)
            {
                string desc = LanguageManager.Instance.GetLanguage("PushTrainComplete");//训练完成
                int lastTime = endTime - DatabaseManager.SysTime;
                if (Global.isUseSdk)
                {
                    PlatformManager.platfrom.LocalPushNotify("1005", LanguageManager.Instance.GetLanguage("Notification_Title"), desc, lastTime);
                    localNotifyIDs.Add("Army", "1005");
                    Debug.Log("加入推送" + desc + ":" + lastTime.ToString());
                }
            }
        }
    }
    //建造/升级
    void SetBuildingUpLv()
    {
        BuildQueueData data = null;
        int sysTime = DatabaseManager.SysTime;
        // Checks the free queue, then the diamond queue; each busy queue with time left schedules
        // id 1006.
        for (int i = 0; i < 2; i++)
        {
            if (i == 0)
            {
                data = DatabaseManager.BuildQueueDatabase.freeQueue;
            }
            if (i == 1)
            {
                data = DatabaseManager.BuildQueueDatabase.diamondQueue;
            }
            if (data.IsBusy && (data.lastTime - sysTime) > 0)
            {
                int lv = data.buildLv + 1;
                // data.name is used as a key into the language table, and the level shown is one
                // above buildLv.
                string desc = string.Format(LanguageManager.Instance.GetLanguage("LevelUpComplete"), LanguageManager.Instance.GetLanguage(data.name), lv);//等级升级完成
                int lastTime = data.lastTime - sysTime;
                if (Global.isUseSdk)
                {
                    PlatformManager.platfrom.LocalPushNotify("1006", LanguageManager.Instance.GetLanguage("Notification_Title"), desc, lastTime.ToString());
                    // Both queues share the key BuildingUpLv, so this guard keeps the second Add
                    // from throwing.
                    if (!localNotifyIDs.ContainsKey("BuildingUpLv"))
                    {
                        localNotifyIDs.Add("BuildingUpLv", "1006");
                        Debug.Log("加入推送" + desc + ":" + lastTime.ToString());
                    }
                }
            }
        }
    }
    //领地,礼包
    void SetOnlineGift()
    {
        int sysTime = DatabaseManager.SysTime;
        int endTime = OnlineRewardShare.endTime;
        // Online reward and attack protection are independent; either, both or neither may
        // schedule.
        if (endTime > sysTime)
        {
            int lasttime = endTime - sysTime;
            if (Global.isUseSdk)
            {
                PlatformManager.platfrom.LocalPushNotify("1007", LanguageManager.Instance.GetLanguage("Notification_Title"), LanguageManager.Instance.GetLanguage("Activity_LocalNotifation_Tip"), lasttime);
                localNotifyIDs.Add("OnlineGift", "1007");
            }
        }
        if (DatabaseManager.PlayerDatabase.atkProtectEndTime > sysTime)
        {
            int lasttime = DatabaseManager.PlayerDatabase.atkProtectEndTime - sysTime;
            if (Global.isUseSdk)
            {
                PlatformManager.platfrom.LocalPushNotify("1008", LanguageManager.Instance.GetLanguage("Notification_Title"), LanguageManager.Instance.GetLanguage("Protect_Attack_LocalNotifation_Tip"), lasttime);
                localNotifyIDs.Add("OnlineGiftProtect", "1008");
                Debug.Log("加入推送OnlineGiftProtect:" + lasttime.ToString());
            }
        }
    }
    //技能
    void SetSkillCanUse()
    {
        // Picks the earliest future end among skill cooldowns.
        Dictionary<int, BuildingTimeData> data = DatabaseManager.BuildingTipDatabase.loardSkillTime;
        int endTime = 0;
        int thisIndex = 0;
        bool isFirst = true;
        foreach (int key in data.Keys)
        {
            // Only a future end can seed, and after seeding, a strictly earlier future end
            // replaces it. E.g. with SysTime 100 and ends 50, 400, 250: 50 is skipped, 400 seeds,
            // 250 replaces it, giving a delay of 150 for the third entry's key.
            if (isFirst && data[key].endTime > DatabaseManager.SysTime)
            {
                endTime = data[key].endTime;
                thisIndex = key;
                isFirst = false;
            }
            if (endTime > data[key].endTime && data[key].endTime > DatabaseManager.SysTime)
            {
                endTime = data[key].endTime;
                thisIndex = key;
            }
        }
        if (endTime > 0 && endTime > DatabaseManager.SysTime && Global.isUseSdk)
        {
            // thisIndex, the dictionary key of the chosen entry, names the skill in the text.
            string desc = string.Format(LanguageManager.Instance.GetLanguage("LoardSkillCDComplete"), LoardSkillShare.GetSkillName(thisIndex));//技能CD冷却
            int lastTime = endTime - DatabaseManager.SysTime;
            if (Global.isUseSdk)
            {
                PlatformManager.platfrom.LocalPushNotify("1009", LanguageManager.Instance.GetLanguage("Notification_Title"), desc, lastTime.ToString());
                localNotifyIDs.Add("Tech", "1009");
                Debug.Log("加入推送" + desc + ":" + lastTime.ToString());
            }
        }
    }
    //次日推送
    void NextDayGiveAwayHero()
    {
        // Reads an end time stored per server code; a missing key reads as 0, which gives a
        // non-positive delay for any non-negative SysTime, so nothing is scheduled.
        int tempTime = PlayerPrefs.GetInt("NextDayGiveAwayHero_" + ConnectServerManager.Instance.serverCode);
        int lastTime = tempTime - DatabaseManager.SysTime;
        if (lastTime > 0 && Global.isUseSdk)
        {
            string desc = LanguageManager.Instance.GetLanguage("GiveAwayHero");
            PlatformManager.platfrom.LocalPushNotify("1010", LanguageManager.Instance.GetLanguage("Notification_Title"), desc, lastTime.ToString());
            localNotifyIDs.Add("GiveAwayHero", "1010");
            Debug.Log("加入推送" + desc + ":" + lastTime.ToString());
        }
    }

}
