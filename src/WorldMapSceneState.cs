/*
 * Scene state for the world map. Enter starts a masked scene change, the mask callback exits the
 * previous state, and the load callback adds WorldMapScene to the Main object, initializes it and
 * then shows the map view.
 */
using UnityEngine;

public class WorldMapSceneState : IFSMState
{
    private bool isExit;

    public WorldMapSceneState()
    {

    }

    public void Enter(object data)
    {
        ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        ChangeSceneManager.instance.ChangeScene("WorldMap", MaskComplete, LoadSceneComplete);
    }

    public void Exit()
    {
        if (isExit == true)
        {
            WorldMapScene worldMapScene = GameObject.Find("Main").GetComponent<WorldMapScene>();
            if (worldMapScene != null)
            {
                worldMapScene.Dispose();
            }
        }
        // Exit toggles isExit on every call and disposes the scene only when the flag was already
        // true. The first call after construction therefore does nothing, and teardown happens on
        // every second call.
        isExit = !isExit;
    }

    public void Execute(float delta)
    {

    }

    private void MaskComplete()
    {
        IFSMState state = Global.sceneFSM.GetPrevState();
        if (state != null) state.Exit();
    }

    private void LoadSceneComplete()
    {
        WorldMapScene worldMapScene = GameObject.Find("Main").AddComponent<WorldMapScene>();
        if (worldMapScene != null)
        {
            worldMapScene.Init();
        }
        UIManager.Instance.Show("WorldMapView");
    }
}
