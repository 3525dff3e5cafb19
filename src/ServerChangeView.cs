/*
 * Popup view that releases its timer on Hide and, in its transfer handler, sends a city-migration
 * request for the stored zone id.
 */
using System.Collections.Generic;
using UnityEngine;


[UI(Layer = UILayer.Pupop)]
public class ServerChangeView : View
{
    private UILabel Lbl_TimeTip;
    private int timeId;
    private int timer;
    private int startTimer;
    private int zoneId;
    private int type;
    protected override void Start()
    {
    }

    protected override void Show(params object[] args)
    {

    }

    protected override void Hide()
    {
        // A timeId of 0 means no timer is held. Resetting it after removal makes a second Hide do
        // nothing.
        if (timeId != 0)
        {
            TimerManager.Instance.Remove(timeId);
            timeId = 0;
        }
    }

    void TimerCallback(int value)
    {
    }



    private void OnclickBack(GameObject go)
    {
        UIManager.Instance.Hide("ServerChangeView");
    }


    private void OnclickServerTran(GameObject go)
    {
        Client.Instance.ClientSender.MigrateMoveCityReq(zoneId, 1, -1, -1);
    }
}
