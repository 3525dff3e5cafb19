/*
 * Enters battle by loading the pack list that the battle database reports and then changing to the
 * scene whose name the database holds. Once loading finishes, a BattleScene component is added to
 * Main and initialised. When the transition mask completes, the previous state's Exit runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleSceneState : IFSMState
{
    private bool isExit = false;

    public BattleSceneState()
    {
    }

    public void Enter(object data)
    {
        ChangeSceneManager.instance.isChange = true;
        List<string> pakList = DatabaseManager.BattleDatabase.CheckBattleResource();
        // LoadingView is shown only when Load returns true, and LoadComplete later checks whether
        // that view is still up to choose the transition.
        if (LoadManager.Instance.Load(pakList, LoadComplete, "Battle"))
        {
            UIManager.Instance.Show("LoadingView");
        }
    }

    public void Exit()
    {
        if (isExit == true)
        {
            GameObject mainObj = GameObject.Find("Main");
            if (mainObj != null)
            {
                BattleScene scene = mainObj.GetComponent<BattleScene>();
                if (scene != null)
                {
                    scene.Dispose();
                }
            }
        }
        isExit = !isExit;
    }

    public void Execute(float delta)
    {

    }

    private void LoadComplete()
    {
        // Coming from Login, or with the loading view still up, the view is hidden and the plain
        // Mask animation is used; otherwise BeginMask is chosen.
        if (Global.sceneFSM.State == SceneState.Login || UIManager.Instance.IsShow("LoadingView"))
        {
            UIManager.Instance.Hide("LoadingView");
            ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        }
        else//在sence中加载
        {
            ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        }

        string sceneName = DatabaseManager.BattleDatabase.battleSceneName;

        ChangeSceneManager.instance.ChangeScene(sceneName, MaskComplete, LoadSceneComplete);
    }

    private void MaskComplete()
    {
        IFSMState fsm = Global.sceneFSM.GetPrevState();
        if (fsm != null)
        {
            fsm.Exit();
        }
    }

    private void LoadSceneComplete()
    {
        DatabaseManager.PlayerDatabase.CheckSceneMusic();
        GameObject mainObj = GameObject.Find("Main");
        // The component is added anew on each load; Exit later finds it with GetComponent and
        // disposes it, but only on every second call because isExit alternates.
        BattleScene scene = mainObj.AddComponent<BattleScene>();
        if (scene != null)
        {
            scene.Init();
        }
    }
}
