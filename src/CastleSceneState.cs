/*
 * Enters the castle scene for the current age. Enter either loads the age's resource group at once
 * or starts a download, and DownloadComplete calls Enter again once that download is present.
 * LoadComplete starts the scene change, LoadSceneComplete attaches and initialises a CastleScene,
 * and SetCastleLogic picks how MainView opens and queues follow-up checks. The isUpgradeAge flag,
 * set by RecvMsg, travels along this path: it adds building resources, skips exiting the previous
 * state, plays the age-up animation and then releases the previous age's resources. isActive
 * limits upgrade handling to the span between Enter and Exit.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Castle scene state: downloads the current age's packs if they are missing, loads them, and
/// reloads in place when message 1014 (age upgrade) arrives while it is the current state.
/// </summary>
public class CastleSceneState : IFSMState, IMessage
{
    /// <summary>
    /// Toggled by every Exit call; the scene is disposed only on calls where it is already true.
    /// </summary>
    private bool isExit = false;
    /// <summary>
    /// Scene name and resource-group key for the current age; age 3, for example, gives "Castle3",
    /// and downloadAge then gives "DownloadAge3".
    /// </summary>
    private string castle = string.Empty;
    private string downloadAge = string.Empty;
    /// <summary>
    /// Rebuilt without duplicates by SetSceneNeedRes each time the packs are already downloaded.
    /// </summary>
    private List<string> enterSceneNeedResList = new List<string>();
    private bool isUpgradeAge = false;
    private bool isActive = false;

    public CastleSceneState()
    {
    }

    public void Enter(object data)
    {
        Message.Instance.Add(MsgCMD.UpgradeAge, this);
        isActive = true;
        ChangeSceneManager.instance.isChange = true;
        int age = AgeChangeShare.currentAge;
        castle = "Castle" + age;
        downloadAge = "DownloadAge" + age;

        // With the age's packs present, load them now; otherwise start a download whose completion
        // runs Enter again.
        if (AgeChangeShare.IsDownload(age))
        {
            SetSceneNeedRes();
            if (LoadManager.Instance.Load(enterSceneNeedResList, LoadComplete, castle))
            {
                // During an age upgrade the loading view also receives the current chapter and
                // true.
                if (isUpgradeAge == true)
                {
                    UIManager.Instance.Show("LoadingView", AgeChangeShare.currentChapter, true);
                }
                else
                {
                    UIManager.Instance.Show("LoadingView");
                }
            }
        }
        else
        {
            if (LoadManager.Instance.DownloadUpdate(downloadAge, DownloadComplete))
            {
                Global.loadStep = 0;
                UIManager.Instance.Show("LoadingView");
            }
        }
    }

    /// <summary>
    /// Fills the list from the castle resource group, then during an age upgrade adds the age
    /// resource of each building whose grid type is Fea, skipping any name already present in both
    /// passes.
    /// </summary>
    private void SetSceneNeedRes()
    {
        enterSceneNeedResList.Clear();
        List<object> needPakList = LoadManager.Instance.GetResGroup(castle);
        string needPak;
        for (int i = 0; i < needPakList.Count; ++i)
        {
            needPak = needPakList[i].ToString();
            if (!enterSceneNeedResList.Contains(needPak))
            {
                enterSceneNeedResList.Add(needPak);
            }
        }
        //加载fea 
        if (isUpgradeAge)
        {
            List<BuildingData> buildings = DatabaseManager.BuildingDatabase.GetBuildings();
            for (int i = 0; i < buildings.Count; i++)
            {
                if (buildings[i].buildingGridType == eBuildingGrid.Fea)
                {
                   needPak = DatabaseManager.BuildingDatabase.GetBuildingAgeRes((eBuildingType)buildings[i].type);
                    if (!enterSceneNeedResList.Contains(needPak))
                    {
                        enterSceneNeedResList.Add(needPak);
                    }
                }             
            }
        }
    }

    public void Exit()
    {
        if (isExit == true)
        {
            GameObject mainObj = GameObject.Find("Main");
            if (mainObj != null)
            {
                CastleScene scene = mainObj.GetComponent<CastleScene>();
                if (scene != null)
                {
                    scene.Dispose();
                }
            }

            UIManager.Instance.Hide("MainView");
        }
        isExit = !isExit;
        isActive = false;
    }

    public void Execute(float delta)
    {

    }

    /// <summary>
    /// Setting isExit before calling Exit forces an immediate teardown, which also leaves isExit
    /// false and isActive false. Enter then reloads for the new age, and isUpgradeAge stays set
    /// until LoadSceneComplete clears it.
    /// </summary>
    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.UpgradeAge && isActive) //升级
        {
            isUpgradeAge = true;
            isExit = true;
            Exit();
            Enter(null);
        }
    }

    /// <summary>
    /// 释放老时代的资源
    /// </summary>
    private void ReleaseOldAgeResource()
    {
        // Key of the age before the current one: with current age 4, "DownloadAge3" is released.
        // Only resources that ResourceManager still holds are removed.
        string resKey = "DownloadAge" + (AgeChangeShare.currentAge - 1);
        List<object> ageResList = LoadManager.Instance.GetResGroup(resKey);
        if (ageResList != null)
        {
            string resName;
            int count = ageResList.Count;
            for (int i = 0; i < count; i++)
            {
                resName = ageResList[i].ToString();
                if (ResourceManager.Instance.HasResource(resName))
                {
                    ResourceManager.Instance.RemoveResource(resName, true);
                }
            }
        }
    }

    private void LoadComplete()
    {
        Global.loadStep = 0;
        // Mask is used when the loading view was up (and it is hidden here); otherwise BeginMask.
        if (UIManager.Instance.IsShow("LoadingView"))
        {
            UIManager.Instance.Hide("LoadingView");
            ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        }
        else
        {
            ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        }

        ChangeSceneManager.instance.ChangeScene(castle, MaskComplete, LoadSceneComplete);
    }

    private void DownloadComplete()
    {
        if (ResourceManager.Instance.IsDownload(downloadAge))
        {
            Enter(null);
        }
    }

    /// <summary>
    /// Skipped during an age upgrade, because the re-entry came from RecvMsg, which had already run
    /// this state's own Exit.
    /// </summary>
    private void MaskComplete()
    {
        if (isUpgradeAge == false)
        {
            IFSMState fsm = Global.sceneFSM.GetPrevState();
            if (fsm != null)
            {
                fsm.Exit();
            }
        }
    }

    private void LoadSceneComplete()
    {
        DatabaseManager.PlayerDatabase.CheckSceneMusic();
        GameObject mainObj = GameObject.Find("Main");
        CastleScene scene = mainObj.AddComponent<CastleScene>();
        if (scene != null)
        {
            // isLoadOldAgeRes is true only while Init runs during an upgrade and is reset straight
            // after.
            DatabaseManager.BuildingDatabase.isLoadOldAgeRes = isUpgradeAge;
            scene.Init();
            // At age 1 the warship in the castle is hidden.
            if (AgeChangeShare.currentAge == 1)//=1隐藏战船
            {
                scene.HideWarShipInCastle1();
            }
            DatabaseManager.BuildingDatabase.isLoadOldAgeRes = false;
            //判断是否需要播放升级动画
            if (isUpgradeAge)
            {
                    isUpgradeAge = false;
                    scene.StartAgeUpAni(AgeAniEndCallback);
                    UIManager.Instance.ShowLua("MainView", UILayer.Default, false, true);                  
            }
            else
            {
                SetCastleLogic();
            }
        }
    }

    private void AgeAniEndCallback()
    {
        ReleaseOldAgeResource();
        SetCastleLogic();
    }

    /// <summary>
    /// If CheckOnlineKicked is true, the castle-level and exile checks are skipped. Otherwise a
    /// castle level that does not match the age, or an exiled player, opens MainView and returns
    /// early, and exile also triggers the map database's Exile.
    /// </summary>
    private void SetCastleLogic()
    {
        if (ConnectServerManager.Instance.CheckOnlineKicked())
        {
            UIManager.Instance.ShowLua("MainView", UILayer.Default, false, true);
        }
        else
        {
            if (!DatabaseManager.BuildingDatabase.IsCastleLevelCorrespondingAgeLevel(AgeChangeShare.currentAge))
            {
                UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
                return;
            }
            if (DatabaseManager.PlayerDatabase.IsExile())
            {
                UIManager.Instance.ShowLua("MainView", UILayer.Default, false, true);
                DatabaseManager.MapDatabase.Exile();
                return;
            }
        }

        // MainView is opened here only while AgeUnlockView is not showing.
        if (!UIManager.Instance.IsShow("AgeUnlockView") && !UIManager.Instance.IsShow("AgeUnlockView"))
        {
            UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
        }

        DatabaseManager.BattleDatabase.CheckExitBattleSceneShowView();
        // The tip, task-skip, harvest, jump and resource-prompt steps are deferred through
        // TimerManager rather than run inline.
        TimerManager.Instance.Add((value) =>
        {
            DatabaseManager.TextTipDataBase.MessageTips();
            TaskSkipShare.CheckUpSkip();

            DatabaseManager.BuildingResDatabase.UseSkillHarvest(false, 0);
            DatabaseManager.BuildingDatabase.CheckJump();
            Message.Instance.Send(MsgCMD.GagResPrompt);
        }, 0.5f, 1);
    }




}
