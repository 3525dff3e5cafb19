/*
 * Popup with a title, a description and a look-alliance button. Start finds the labels, localizes
 * the button text and wires up the back and look buttons. Of these two buttons, only back has an
 * effect in this code: it hides the popup by its view name.
 */
using UnityEngine;

[UI(Layer = UILayer.Pupop)]
public class AllianceBuildExplainView : View
{
    private UILabel titleLab;
    private UILabel descLab;
    private string allianceName;
    private UISprite btn;
    private bool isCross;

    public AllianceBuildExplainView()
    { }


    protected override void Start()
    {
        titleLab = GetChildGO("Center/Bg/Spr_Title/Lab_Name").GetComponent<UILabel>();
        descLab = GetChildGO("Center/Bg/Lab_Des").GetComponent<UILabel>();
        UILabel label = GetChildGO("Center/Btn_Look/Lab_lookAlliance").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("AllianceParticulars");
        UIEventListener.Get(GetChildGO("Center/Btn_Back")).onClick = OnClickBack;
        UIEventListener.Get(GetChildGO("Center/Btn_Look")).onClick = LookAllianceOnClick;

        // Keeps the same object that received the look listener, this time held as a sprite.
        btn = GetChildGO("Center/Btn_Look").GetComponent<UISprite>();
    }

    protected override void Show(params object[] data)
    {

    }


    private void LookAllianceOnClick(GameObject go)
    {

    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("AllianceBuildExplainView");
    }
}
