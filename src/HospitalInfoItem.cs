/*
 * Scroll-list row for one hospital message. Init caches the widgets, localizes the delete button
 * and routes row clicks through a DragItem to OnItemClick. SetData shows the message title, the
 * army count in the localized description, the time elapsed since the message, and a "new" marker
 * while unread. Clicking the row sends a read request if needed and opens HospitalInfoDetailsView
 * with the same data; the button sends a delete request. Clear drops the data, so clicks on a
 * cleared row do nothing.
 */
using Dragon;
using UnityEngine;

public class HospitalInfoItem : ScrollItem
{
    private UISprite iconSp;
    private UILabel titleLab;
    private GameObject timeObj;
    private UILabel timeLab;
    private UILabel msgLab;
    private GameObject newObj;
    private DragItem itemDrag;

    private HospitalInfoData mData;

    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);
        Transform tf = mTransform.Find("Item");
        itemDrag = mGameObject.GetComponent<DragItem>();
        iconSp = tf.Find("Icon").GetComponent<UISprite>();
        titleLab = tf.Find("Title").GetComponent<UILabel>();
        timeObj = tf.Find("Time").gameObject;
        timeLab = timeObj.GetComponent<UILabel>();
        msgLab = tf.Find("Msg").GetComponent<UILabel>();
        newObj = tf.Find("New").gameObject;

        GameObject btn = mTransform.Find("Button").gameObject;
        UILabel lab = mTransform.Find("Button/Label").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("Delete");
        UIEventListener.Get(btn).onClick = OnBtnClick;

        DragItem.SetType(9);
        // Row clicks reach OnItemClick only through this drag item, not through a UIEventListener.
        itemDrag.Init(9, 106, scrollCtl, mGameObject, OnItemClick);
    }

    public override void SetData(ScrollData data)
    {
        mData = (HospitalInfoData)data.data;
        iconSp.spriteName = "ico_friend_newfriend";
        // The stored timeStr is used as a language key for the title.
        titleLab.text = LanguageManager.Instance.GetLanguage(mData.timeStr);
        msgLab.text = string.Format(LanguageManager.Instance.GetLanguage("HospitalInfoDesc"), mData.GetArmyNum());

        // Elapsed time is recomputed from SysTime on every SetData, so the label only changes when
        // the row is set again.
        timeLab.text = GameUtils.GetTimeDHM(DatabaseManager.SysTime - mData.time);
        newObj.SetActive(!mData.isRead);

        // Base SetData runs after the widgets are filled.
        base.SetData(data);
    }

    public override void Clear()
    {
        mData = null;
        base.Clear();
    }

    private void OnItemClick(GameObject obj)
    {
        if (mData != null)
        {
            if (!mData.isRead)
            {
                // The read request goes out only for unread messages; the details view opens
                // either way.
                Client.Instance.ClientSender.ReadHospDeadMsgReq(mData.id);
            }
            UIManager.Instance.Show("HospitalInfoDetailsView", mData);
        }
    }

    private void OnBtnClick(GameObject obj)
    {
        if (mData != null)
        {
            Client.Instance.ClientSender.DelHospDeadMsgReq(mData.id);
        }
    }
}
