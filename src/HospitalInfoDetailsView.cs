/*
 * Full-screen detail page for one hospital message, opened with a HospitalInfoData as the first
 * Show argument. SetData fills the title, time and message text, substituting the message
 * arguments into the localized template, then, when the message carries a soldier list, places a
 * pooled header and one pooled row per soldier inside the scroll just below the printed text. Hide
 * returns all pooled objects and drops the data, so Adaptive and SetData do nothing until the next
 * Show. The buttons go back to the list view, send a delete request for this message, or jump to
 * the hospital building.
 */
using System;
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class HospitalInfoDetailsView : View
{
    private UISprite iconSp;
    private UILabel nameLab;
    private UILabel timeLab;
    private Transform msgScrollTf;
    private UIPanel msgPanel;
    private UIScrollView msgScroll;
    private UILabel msgLab;
    /// <summary>
    /// Null outside a Show/Hide cycle; Adaptive and SetData skip their work while it is null.
    /// </summary>
    private HospitalInfoData hospitalInfoData;

    private GameObject armyHeadObj;
    /// <summary>
    /// Holds the pooled soldier rows so RemoveArmy can return them; created in Start, which must
    /// run before Hide.
    /// </summary>
    private List<GameObject> armyList;

    protected override void Start()
    {
        UILabel lab = GetChildGO("Top/Title/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("HospitalInfoTitle");
        lab = GetChildGO("Bottom/GotoBtn/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WarReportHospitalDeadGo");

        iconSp = GetChildGO("Top/HospitalInfo/Icon").GetComponent<UISprite>();
        nameLab = GetChildGO("Top/HospitalInfo/Name").GetComponent<UILabel>();
        timeLab = GetChildGO("Top/HospitalInfo/Time").GetComponent<UILabel>();
        msgScrollTf = GetChildTF("Top/HospitalInfo/Scroll");
        msgPanel = msgScrollTf.GetComponent<UIPanel>();
        msgScroll = msgScrollTf.GetComponent<UIScrollView>();
        msgLab = GetChildGO("Top/HospitalInfo/Scroll/Msg").GetComponent<UILabel>();

        GameObject obj = GetChildGO("Top/Btn_Back");
        UIEventListener.Get(obj).onClick = OnClickBack;

        obj = GetChildGO("Top/Btn_Delete");
        UIEventListener.Get(obj).onClick = OnClickDelete;

        obj = GetChildGO("Bottom/GotoBtn");
        UIEventListener.Get(obj).onClick = OnClickGoto;

        armyList = new List<GameObject>();
    }

    protected override void Show(params object[] data)
    {
        // data[0] must be a HospitalInfoData, otherwise the cast throws.
        hospitalInfoData = (HospitalInfoData)data[0];
        SetData();
    }

    protected override void Hide()
    {
        // Rows go back to the pool before the data is dropped so the next Show starts from an
        // empty scroll.
        RemoveArmy();
        hospitalInfoData = null;
    }

    protected override void Adaptive()
    {
        if (hospitalInfoData != null)
        {
            // Grows the message panel by the device's extra height; for example deviceHeight 1400
            // and designHeight 1280 give 120 + 460 = 580, and the rect is placed at -290, half
            // that height.
            int deviceH = Global.deviceHeight - Global.designHeight + 460;
            msgPanel.SetRect(0, -(deviceH >> 1), msgPanel.width, deviceH);
        }
    }

    private void SetData()
    {
        Adaptive();
        if (hospitalInfoData != null)
        {
            // NGUI colour markup draws the "[SYS]" tag in red and [-] ends the colour.
            nameLab.text = "[ff0000][SYS][-] " + LanguageManager.Instance.GetLanguage("HospitalInfoName");
            timeLab.text = hospitalInfoData.timeStr;
            string str = LanguageManager.Instance.GetLanguage("HospitalInfoContent");
            str = GameUtils.Replace(str, "<br>", "\n");
            // Placeholders {0}, {1}, ... are replaced in order by arg entries; a placeholder with
            // no matching arg stays as literal text.
            for (int j = hospitalInfoData.arg.Count, i = 0; i < j; i++)
            {
                str = str.Replace("{" + i + "}", hospitalInfoData.arg[i]);
            }
            // The separator is part of the label text, so printedSize used by SetArmyHead and
            // SetArmy includes it and the table starts below it.
            str += "\r\n------------------------------------------------------";
            msgLab.text = str;

            // The label text must be set before these calls because both read msgLab.printedSize
            // to find where to start.
            if (hospitalInfoData.armyList != null)
            {
                SetArmyHead();
                SetArmy(hospitalInfoData.armyList);
            }
            // Reset after all rows exist so the scroll bounds include them.
            msgScroll.ResetPosition();
        }
    }

    private void SetArmyHead()
    {
        Vector2 vec;
        vec.x = 0;
        // The header sits exactly at the bottom of the printed message, for example at -300 for a
        // 300-pixel text.
        vec.y = -(int)msgLab.printedSize.y;
        armyHeadObj = PoolManager.Instance.GetAtPool("View", "HospitalInfoDetailsHeadItem", msgScrollTf);
        Transform tf = armyHeadObj.transform;
        UILabel lab = tf.Find("OTitle").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("HospitalInfoOTitle");
        lab = tf.Find("DTitle").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WarReportHospitalDeadNum");
        tf.localPosition = vec;
    }

    private void SetArmy(List<HospitalDeadSoldier> list)
    {
        GameObject obj;
        Transform tf;
        HospitalDeadSoldier army;
        UISprite sp;
        UILabel lab;
        Vector2 vec = Vector2.zero;
        int count = list.Count;
        // Rows start 40 below the header and step down 40 each; with a 300-pixel text the rows sit
        // at -340, -380, -420 and so on.
        int y = -(int)msgLab.printedSize.y;
        y -= 40;
        for (int i = 0; i < count; i++)
        {
            army = list[i];
            obj = PoolManager.Instance.GetAtPool("View", "HospitalInfoDetailsItem", msgScrollTf);
            tf = obj.transform;
            sp = tf.Find("Icon").GetComponent<UISprite>();
            lab = tf.Find("ONum").GetComponent<UILabel>();
            lab.text = army.all.ToString();
            lab = tf.Find("DNum").GetComponent<UILabel>();
            lab.text = army.dead.ToString();
            vec.y = y;
            y -= 40;
            tf.localPosition = vec;
            armyList.Add(obj);
        }
    }

    private void RemoveArmy()
    {
        if (armyHeadObj != null)
        {
            // Objects go back under the same names they were taken with in SetArmyHead and
            // SetArmy.
            PoolManager.Instance.AddToPool("HospitalInfoDetailsHeadItem", armyHeadObj);
            armyHeadObj = null;
        }

        for (int i = 0; i < armyList.Count; i++)
        {
            PoolManager.Instance.AddToPool("HospitalInfoDetailsItem", armyList[i]);
        }

        armyList.Clear();
    }

    #region click
    private void OnClickBack(GameObject obj)
    {
        UIManager.Instance.Hide("HospitalInfoDetailsView");
        UIManager.Instance.Show("HospitalInfoView");
    }

    private void OnClickDelete(GameObject obj)
    {
        // Only a request is sent; the page stays open and its data is unchanged here.
        if (hospitalInfoData != null)
        {
            Client.Instance.ClientSender.DelHospDeadMsgReq(hospitalInfoData.id);
        }
    }

    private void OnClickGoto(GameObject obj)
    {
        // The main Lua view is shown before the jump; this page is not hidden here.
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
        JumpManager.Instance.Jump(JumpType.Building, eBuildingType.Hospital, false);
    }
    #endregion
}
