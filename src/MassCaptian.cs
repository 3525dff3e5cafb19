/*
 * Captain panel of a rally, built over an existing GameObject whose child labels, progress slider
 * and coordinate caption it caches in the constructor. The target caption is localized once at
 * construction. timeId is public so the owning view can remove this panel's timer when it hides.
 */
using UnityEngine;

public class MassCaptian
{
    private MassData data;

    private GameObject gameObject;
    private Transform transform;
    private UILabel mLabName;
    private UILabel mLabMemNum;
    private UILabel mLabCoord;
    private UILabel mLabMassTime;
    private UISlider mSlider;
    private UILabel mLabArmyInfo;
    private UILabel Castal;

    // 集结时间
    private int duration;
    /// <summary>
    /// Zero means no timer is registered; MassView.Hide checks this value before removing the timer
    /// and resets it to zero afterwards.
    /// </summary>
    public int timeId = 0;
	private int startTime;

    public MassCaptian(GameObject go)
    {
        this.gameObject = go;
        this.transform = this.gameObject.transform;
        this.mLabName = transform.Find("Label_CaptainName").GetComponent<UILabel>();
        this.mLabMemNum = transform.Find("Label_CaptainName/Label_MemNum").GetComponent<UILabel>();
        this.mLabCoord = transform.Find("CaptainCoord/Lab_Coord").GetComponent<UILabel>();
        this.mLabMassTime = transform.Find("Spr_ProgressBg/Label_Time").GetComponent<UILabel>();
        this.mSlider = transform.Find("Spr_ProgressBg").GetComponent<UISlider>();
        this.mLabArmyInfo = transform.Find("ArmyInfo/Lab_armyNum").GetComponent<UILabel>();
        Castal = transform.Find("CaptainCoord/Castal").GetComponent<UILabel>();
        // Set once here because the caption never changes between rallies.
        Castal.text = LanguageManager.Instance.GetLanguage("MassTarget");
    }

    public void SetData(MassData data)
    {
    }

    private void TimerCallBack(int value)
    {
    }
}
