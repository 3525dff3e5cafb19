/*
 * Enters the server list without loading anything, going straight to the scene change, with the
 * Mask transition if the loading view is up and BeginMask otherwise. After loading it adds and
 * initialises a ServerListScene on Main and shows ServerListView. Exit disposes the scene only on
 * every second call.
 */
using UnityEngine;

public class ServerListSceneState : IFSMState
{
    public ServerListSceneState()
    {
    }

    private bool isExit = false;

    public void Enter(object data)
    {
        LoadComplete();
    }

    public void Exit()
    {
        if (isExit == true)
        {
            ServerListScene scene = GameObject.Find("Main").GetComponent<ServerListScene>();
            if (scene != null)
            {
                scene.Dispose();
            }
        }
        isExit = !isExit;
    }

    public void Execute(float delta)
    {
    }

    private void LoadComplete()
    {
        if (UIManager.Instance.IsShow("LoadingView"))
        {
            UIManager.Instance.Hide("LoadingView");
            ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        }
        else
        {
            ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        }
        ChangeSceneManager.instance.ChangeScene("ServerList", MaskComplete, LoadSceneComplete);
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
        // ServerListView is shown only when the component was added.
        ServerListScene scene = mainObj.AddComponent<ServerListScene>();
        if (scene != null)
        {
            scene.Init();
            UIManager.Instance.ShowLua("ServerListView");
        }
    }

}
