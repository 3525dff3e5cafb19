/*
 * Scroll-list row that splits one underscore-separated string into a localized title, a localized
 * message and an icon sprite name.
 */
using Dragon;
using UnityEngine;


public class MapBlackLandItem : ScrollItem
{
    private UISprite iconSp;
    private UILabel titleLab;
    private UILabel msgLab;

    public override void Init(ScrollController scrollCtl)
    {
        base.Init(scrollCtl);

        iconSp = mTransform.Find("Icon").GetComponent<UISprite>();
        titleLab = mTransform.Find("Title").GetComponent<UILabel>();
        msgLab = mTransform.Find("Msg").GetComponent<UILabel>();
    }

    public override void SetData(ScrollData data)
    {
        // Needs at least three parts. For "a_b_c", a is the title key, b the message key and c the
        // sprite name. Fewer parts throw on indexing.
        string[] arr = ((string)data.data).Split('_');
        iconSp.spriteName = arr[2];
        titleLab.text = LanguageManager.Instance.GetLanguage(arr[0]);
        msgLab.text = LanguageManager.Instance.GetLanguage(arr[1]);

        base.SetData(data);
    }
}
