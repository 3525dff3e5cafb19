/*
 * Switches to the Anim scene with the mask transition, has the previous scene state exit once the
 * mask covers the screen, and initialises the AnimSecneLogic component on Main once the scene has
 * loaded.
 */
using UnityEngine;

public class AnimSceneState : IFSMState
{
    private bool isExit = false;

    public AnimSceneState()
    {
    }

    public void Enter(object data)
    {
        GameUtils.Log("enter Anim");
        ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        ChangeSceneManager.instance.ChangeScene("Anim", MaskComplete, LoadSceneComplete);
    }

    public void Exit()
    {
        GameUtils.Log("exit Anim");
        // isExit flips on every call and disposal happens only when it was already true, so of two
        // successive Exit calls the first does nothing and the second tears the scene down.
        if (isExit == true)
        {

            AnimSecneLogic scene = GameObject.Find("Main").GetComponent<AnimSecneLogic>();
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
        AnimSecneLogic scene = GameObject.Find("Main").GetComponent<AnimSecneLogic>();
        if (scene != null)
        {
            scene.Init();
        }
    }


}
