/*
 * Enters the Login scene without a transition animation the first time and with the mask
 * afterwards. After loading it makes sure the loading view is up and calls Login, which restarts
 * the game connection on every entry except the first.
 */
using UnityEngine;

public class LoginSceneState : IFSMState
{
    public LoginSceneState()
    {
    }

    private bool isExit = false;
    private bool isFirst = true;

    public void Enter(object data)
    {
        if (isFirst)
        {
            ChangeSceneManager.instance.animType = eChangeAnim.None;
        }
        else
        {
            ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        }

        ChangeSceneManager.instance.ChangeScene("Login", MaskComplete, LoadSceneComplete);
    }

    public void Exit()
    {
        if (isExit == true)
        {
            UIManager.Instance.Destroy("LoginView");
        }
        // LoginView is destroyed only on every second Exit call, since isExit alternates.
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
        // If LoadingView is not up, it is shown, loadStep is set to 4 and Login is deferred
        // through the timer; otherwise Login runs at once with 0.
        if (!UIManager.Instance.IsShow("LoadingView"))
        {
            UIManager.Instance.Show("LoadingView");
            Global.loadStep = 4; //Sence加载结束
            TimerManager.Instance.Add(Login, 0.1f, 1);
            GameUtils.PrintConnectInfo("LoginSceneState", "LoadSceneComplete", "切换到登录场景，准备连接服务器");
        }
        else
        {
            Login(0);
        }
    }

    /// <summary>
    /// isFirst is cleared here rather than in Enter, so later entries use the mask animation and
    /// reconnect.
    /// </summary>
    private void Login(int value)
    {
        if (isFirst)
        {
            isFirst = false;
            return;
        }
        ConnectServerManager.Instance.ReStartGameCallback();
    }

}
