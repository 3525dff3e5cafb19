/*
 * Tracks the current age and chapter, and manages background downloads of per-age resource packs
 * by calling ResourceManager, LoadManager and Lua helpers. A pack's name is "DownloadAge" followed
 * by the age number. The age being fetched is kept in downloadAge and copied to PlayerPrefs so
 * that CheckDownloadAge can resume it. DownloadAgeComplete reports the result through tips and
 * Message events, then clears the stored key.
 */
using slg;
using System.Runtime.CompilerServices;
using LuaInterface;
using UnityEngine;

public static class AgeChangeShare
{
    public static int currentAge;
    public static int currentChapter;
    public static bool isComplete;

    public static int downloadAge;

    /// <summary>
    /// Ages and chapters start at 1. downloadAge is read back from PlayerPrefs, and the default 0
    /// means no download is pending.
    /// </summary>
    static AgeChangeShare()
    {
        currentAge = 1;
        currentChapter = 1;

        downloadAge = PlayerPrefs.GetInt("DownloadAge", 0);
    }

    [NoToLua]
    public static void AgeUpLv()
    {
        // The level-up is handled entirely by the Lua function LuaHelper.AgeUpLv, called with no
        // arguments.
        LuaUtils.CallFunction("LuaHelper", "AgeUpLv", new object[0]);
    }

    public static void DownloadAge(int age)
    {
        // The age is stored before the download begins, so an interrupted download is still on
        // record for CheckDownloadAge.
        downloadAge = age;
        PlayerPrefs.SetInt("DownloadAge", downloadAge);
        LoadManager.Instance.Download("DownloadAge" + downloadAge, DownloadAgeComplete);
    }

    public static ulong GetSysMemorySize()
    {
        return ResourceManager.Instance.GetSysMemorySize();
    }

    public static bool IsDownloading()
    {
        // A pending age alone is not enough: LoadManager must also report that it is downloading.
        return downloadAge > 0 && LoadManager.Instance.Downloading;
    }

    public static bool IsDownload(int age)
    {
        // In a build without the download package, every age counts as present. With the package,
        // age 1 is always present and other ages depend on their pack.
        if (Global.isDownLoadPackage)
        {
            return age == 1 || ResourceManager.Instance.IsDownload("DownloadAge" + age);
        }
        else
        {
            return true;
        }

    }

    public static int GetResSize(int age)
    {
        return ResourceManager.Instance.GetResSize("DownloadAge" + age);
    }

    public static string GetDownloadProgress(int age, int totalSize)
    {
        // Both sizes are divided by 1024 twice. For example, 3145728 downloaded out of 10485760
        // gives "(3.00 M / 10.00 M)".
        float f = ResourceManager.Instance.GetDownloadSize("DownloadAge" + age) / 1024f / 1024f;
        float f2 = totalSize / 1024f / 1024f;
        return string.Format("({0} M / {1} M)", f.ToString("f2"), f2.ToString("f2"));
    }

    public static string GetDownloadPercent(int age, int totalSize)
    {
        float f = ResourceManager.Instance.GetDownloadSize("DownloadAge" + age);
        // This is float division, so 524288 out of 1048576 gives "50.0%". A totalSize of 0 does
        // not throw.
        return string.Format("{0}%", (f / totalSize * 100).ToString("f1"));
    }

    public static string GetAgeName(int age)
    {
        object[] obj = LuaUtils.CallFunction("LuaHelper", "GetAgeName",age);
        // Only the first value returned by Lua is used.
        return obj[0].ToString();
    }

    [NoToLua]
    public static void CheckDownloadAge()
    {
        // A download resumes only when an age is recorded, its pack is not yet complete and the
        // device is on Wi-Fi. LoadCastleState true then announces it.
        if (downloadAge > 0 && !ResourceManager.Instance.IsDownload("DownloadAge" + downloadAge) 
            && GameUtils.IsWifi())
        {
            LoadManager.Instance.Download("DownloadAge" + downloadAge, DownloadAgeComplete);

            Message.Instance.Send(MsgCMD.LoadCastleState, new object[] { true });
        }
    }

    private static void DownloadAgeComplete()
    {
        if (ResourceManager.Instance.IsDownload("DownloadAge" + downloadAge))
        {
            UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("DownloadCastleComplete"), downloadAge), true);
            Message.Instance.Send(MsgCMD.LoadCastleComplete, new object[] { downloadAge, true});
            // Resetting to 0 ends IsDownloading and stops CheckDownloadAge from starting this age
            // again.
            downloadAge = 0;
        }
        else if (Global.sceneFSM.State == SceneState.Castle)
        {
            Message.Instance.Send(MsgCMD.LoadCastleComplete, new object[] { downloadAge, false});

            UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("DownloadCastleFail"), downloadAge), false);
        }

        Message.Instance.Send(MsgCMD.LoadCastleState, new object[] { false });

        // The key is deleted in every outcome, so a failed age is not restored after a restart.
        // Within this session, downloadAge still holds it.
        PlayerPrefs.DeleteKey("DownloadAge");
    }
}
