/*
 * Full-screen talent view with a scroll panel and grid. Start caches the title, grid and panel and
 * adds the back handler, which returns to the previous view through UIManager.Back. Adaptive
 * stretches the panel to the device height the same way as the black land list. Hide returns each
 * tracked talent object to the pool under "TalentItem".
 */
using UnityEngine;
using System.Collections.Generic;

[UI(Layer = UILayer.Secondary, IsFull = true)]
public class OtherThaneTalentView : View, IMessage
{

    private UIGrid _Grid;
    private UILabel _titleLabel;
    private GameObject _back;
    private UIPanel mPanel;
    private ScrollController mScrollController;

    public OtherThaneTalentView() { }

    protected override void Adaptive()
    {
        int height = Global.deviceHeight - Global.designHeight;
        // The panel grows by the difference between device and design height, and its centre moves
        // down by half of the new total height.
        mPanel.SetRect(0, -(height + mPanel.height) * 0.5f, mPanel.width, mPanel.height + height);
    }

    protected override void Start()
    {
        _titleLabel = GetChildGO("Top/Title/Label_Name").GetComponent<UILabel>();
        _titleLabel.text = LanguageManager.Instance.GetLanguage("Thane_Talent");
        _back = GetChildGO("Top/Title/Btn_Back");
        _Grid = GetChildGO("Top/ScrollView/Grid").GetComponent<UIGrid>();
        mPanel = GetChildGO("Top/ScrollView").GetComponent<UIPanel>();
        // The handler is added with += rather than assigned, so it stacks with any handler already
        // on the listener.
        UIEventListener.Get(_back).onClick += this.OnClickBack;
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="go"></param>
    void OnClickBack(GameObject go)
    {
        UIManager.Instance.Back();
    }

    private readonly List<GameObject> items = new List<GameObject>();

    protected override void Show(params object[] data)
    {

    }

    protected override void Hide()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // The objects go back under the same key that talent items use in the pool.
            PoolManager.Instance.AddToPool("TalentItem", items[i]);
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {

    }
}
