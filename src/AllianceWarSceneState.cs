/*
 * Scene-machine state for the alliance war scene. Enter loads the "Map" asset group. LoadComplete
 * starts the scene change with a mask animation, and MaskComplete exits the previous state.
 * LoadSceneComplete then resets the war data, requests entry from the server, and attaches the
 * scene component and main view.
 */
using System;
using UnityEngine;
using slg.protocol;
using LuaInterface;

public class AllianceWarSceneState : IFSMState {

    private bool isExit;

    public AllianceWarSceneState() {
        
    }

    public void Enter(System.Object data) {
        ChangeSceneManager.instance.isChange = true;
        if (LoadManager.Instance.LoadGroup("Map", LoadComplete, "Map")) {
            UIManager.Instance.Show("LoadingView");
        }
    }

    public void Exit() {

        // Exit alternates on each call. The first call only sends WarSceneExitRequest; the next
        // one disposes the scene component and hides the war views. The flag then flips back.
        if (isExit) {
            AllianceWarScene sc = GameObject.Find("Main").GetComponent<AllianceWarScene>();
            if (sc != null) {
                sc.Dispose();
            }
            UIManager.Instance.Hide("AllianceWarMainView");
            UIManager.Instance.Hide("WarMarchQueueView");
        } else {
            Client.Instance.ClientSender.WarSceneExitRequest();
        }
        isExit = !isExit;
    }

    public void Execute(float delta) {

    }

    private void MaskComplete() {
        IFSMState ifs = Global.sceneFSM.GetPrevState();
        if (ifs != null) {
            ifs.Exit();
        }
    }

    private void LoadComplete() {
        // The loading view is up only if LoadGroup returned true in Enter. In that case it is
        // hidden here and the plain Mask animation is used; otherwise BeginMask is used.
        if (UIManager.Instance.IsShow("LoadingView")) {
            UIManager.Instance.Hide("LoadingView");
            ChangeSceneManager.instance.animType = eChangeAnim.Mask;
        } else {
            ChangeSceneManager.instance.animType = eChangeAnim.BeginMask;
        }
        ChangeSceneManager.instance.ChangeScene("AllianceWar", MaskComplete, LoadSceneComplete);
        
    }

    private void LoadSceneComplete() {
        DatabaseManager.AllianceWarDatabase.Clear();
        DatabaseManager.AllianceWarDatabase.SendWarSceneEnterRequest();
        AllianceWarScene sc = GameObject.Find("Main").AddComponent<AllianceWarScene>();
        UIManager.Instance.ShowLua("AllianceWarMainView", UILayer.Default, false);
        DatabaseManager.BattleDatabase.CheckExitBattleSceneShowView();
    }
}
