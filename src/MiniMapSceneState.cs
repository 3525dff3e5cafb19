/*
 * Enters the mini map with the BeginMask transition and no preloading, has the previous state exit
 * once masked, and after loading adds and initialises a MiniMapScene on Main and shows
 * MiniMapView.
 */
using UnityEngine;

public class MiniMapSceneState : IFSMState
{
    private bool isExit = false;

    public MiniMapSceneState()
    {
    }

    public void Enter(object data)
    {
        GameUtils.Log("enter MiniMap");
        ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        ChangeSceneManager.instance.ChangeScene("MiniMap", MaskComplete, LoadSceneComplete);
    }

    public void Exit()
    {
        GameUtils.Log("exit MiniMap");
        // The scene is disposed only on every second Exit call, since isExit alternates.
        if (isExit == true)
        {
            MiniMapScene scene = GameObject.Find("Main").GetComponent<MiniMapScene>();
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
        MiniMapScene scene = mainObj.AddComponent<MiniMapScene>();
        if (scene != null)
        {
            scene.Init();
        }

        UIManager.Instance.Show("MiniMapView");
    }
   
}
