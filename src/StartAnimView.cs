/*
 * Popup that shows one dialog line with a character portrait on the left or right side. Clicking
 * the mask hides the popup and sends DialogComplete.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class StartAnimView : View
{
    private UILabel msgLab;
    private UITexture uiTexture;
    private Transform msgBg;

    protected override void Start()
    {
        msgBg = GetChildTF("Center/MsgBg");
        msgLab = GetChildTF("Center/MsgBg/MsgLab").GetComponent<UILabel>();
        uiTexture = GetChildTF("Center/Role").GetComponent<UITexture>();

        GameObject dialog = GetChildGO("Center/Mask");
        UIEventListener.Get(dialog).onClick = this.ClickDialog;
    }

    protected override void Show(params object[] data)
    {
        // data[0] is a language key, data[1] a boxed int where 1 means left side, and data[2] a
        // boxed int role id.
        string msg = data[0].ToString();
		bool isLeft = (int)data[1] == 1;
		int role = (int)data[2];
        SetInfo(msg, isLeft, role);
    }

    private void SetInfo(string msg, bool isLeft, int role)
    {
        msgLab.text = LanguageManager.Instance.GetLanguage(msg);

        uiTexture.mainTexture = (Texture2D)ResourceManager.Instance.GetABResource("NTexRole", GetRole(role));
        uiTexture.MakePixelPerfect();

        // Left placement puts the portrait at x -321 and the bubble at x 82. Otherwise they move
        // to x -134 and x -110.
        GameUtils.SetLocalPosX(uiTexture.transform, isLeft ? -321 : -134);
        GameUtils.SetLocalPosX(msgBg, isLeft ? 82 : -110);
    }

    private void ClickDialog(GameObject obj)
    {
        UIManager.Instance.Hide("StartAnimView");
        Message.Instance.Send(MsgCMD.DialogComplete);
    }

    private string GetRole(int id)
    {
        if (id == 1)
        {
            return "yindaosoldier";
        }
        else if (id == 2)
        {
            return "yindaoking";
        }
        else if (id == 3)
        {
            return "yindaogirl";
        }
        // Ids other than 1, 2 and 3 give an empty resource name for the texture lookup.
        return string.Empty;
    }
}
