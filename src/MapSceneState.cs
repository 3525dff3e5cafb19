/*
 * Enters the world map: loads the Map resource group, changes to the Map scene, then sends a
 * map-enter request, attaches and initialises a MapScene, and shows MainView along with any
 * pending search view and entry sound. Exit sends a map-exit request on one call and disposes the
 * scene and hides the map views on the next, as isExit alternates.
 */
using UnityEngine;

public class MapSceneState : IFSMState
{
    private bool isExit = false;

    public MapSceneState()
    {
    }

    public void Enter(object data)
    {
        ChangeSceneManager.instance.isChange = true;
        if (LoadManager.Instance.LoadGroup("Map", LoadComplete, "Map"))
        {
            UIManager.Instance.Show("LoadingView");
        }
    }

    public void Exit()
    {
        if (isExit == true)
        {
            MapScene scene = GameObject.Find("Main").GetComponent<MapScene>();
            if (scene != null)
            {
                scene.Dispose();
            }

            UIManager.Instance.Hide("MainView");
            UIManager.Instance.Hide("MapOperateView");
            UIManager.Instance.Hide("MapMoveCityView");
            UIManager.Instance.Hide("MarchQueueView");
        }
        else
        {
            Client.Instance.ClientSender.MapExitRequest();
        }
        isExit = !isExit;
    }

    public void Execute(float delta)
    {
    }

    private void LoadComplete()
    {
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
        ChangeSceneManager.instance.ChangeScene("Map", MaskComplete, LoadSceneComplete);
    }

    private void MaskComplete()
    {

        IFSMState fsm = Global.sceneFSM.GetPrevState();
        if (fsm != null)
        {
            fsm.Exit();
        }
    }

    /// <summary>
    /// A showSearchType of 0 or more means a search view is waiting to open. When a level is also
    /// set it is passed as well, together with the near flag if that is true. Both fields go back
    /// to -1 afterwards, so the view opens once.
    /// </summary>
    private void CheckShowSearch()
    {
        if (DatabaseManager.MapDatabase.showSearchType >= 0)
        {
            if (DatabaseManager.MapDatabase.showSearchLevel >= 0)
            {
                //有些是附近不能搜索迷雾
                if (DatabaseManager.MapDatabase.isNear == true)
                {
                    UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, DatabaseManager.MapDatabase.showSearchType, DatabaseManager.MapDatabase.showSearchLevel, DatabaseManager.MapDatabase.isNear);
                    // isNear is cleared once passed, so a later search does not inherit it.
                    DatabaseManager.MapDatabase.isNear = false;
                }
                else
                {
                    UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, DatabaseManager.MapDatabase.showSearchType, DatabaseManager.MapDatabase.showSearchLevel);
                }
                DatabaseManager.MapDatabase.showSearchType = -1;
                DatabaseManager.MapDatabase.showSearchLevel = -1;
            }
            else
            {
                UIManager.Instance.ShowLua("MapSearchView", UILayer.Pupop, false, DatabaseManager.MapDatabase.showSearchType);
                DatabaseManager.MapDatabase.showSearchType = -1;
                DatabaseManager.MapDatabase.showSearchLevel = -1;
            }
        }
    }

    public void PlayStartSound()
    {
        // -1 means no sound is pending; the id is reset after playing so the sound plays once.
        if (DatabaseManager.MapDatabase.startSoundId != -1)
        {
            //播进城音效
            SoundManager.Instance.PlaySound(DatabaseManager.MapDatabase.startSoundId, false);
            DatabaseManager.MapDatabase.startSoundId = -1;
        }
    }

    private void LoadSceneComplete()
    {
        DatabaseManager.PlayerDatabase.CheckSceneMusic();
        // The enter request is sent before the MapScene component is added and initialised.
        Client.Instance.ClientSender.MapEnterRequest();
        GameObject mainObj = GameObject.Find("Main");
        MapScene scene = mainObj.AddComponent<MapScene>();
        if (scene != null)
        {
            scene.Init();
        }
        TaskSkipShare.CloseFinger(true);

        UIManager.Instance.ShowLua("MainView");

        CheckShowSearch();

        PlayStartSound();
        DatabaseManager.BattleDatabase.CheckExitBattleSceneShowView();
    }
}
