/*
 * Pooled row describing one alliance building function. SetData picks an icon from the name id,
 * localizes the name and description ids, and fills the description format with the parameter as a
 * rounded percentage. A positive conflictCut appends a red "(-N%)" suffix using the label's color
 * markup.
 */
using UnityEngine;

public class AllianceBuildFunctionItem
{
    private GameObject gameObject;
    private Transform transform;
    private UILabel mLabName;
    private UILabel mLabDes;
    private UISprite mSprIcon;

    public AllianceBuildFunctionItem(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;
        mLabName = transform.Find("LabName").GetComponent<UILabel>();
        mLabDes = transform.Find("Msg").GetComponent<UILabel>();
        mSprIcon = transform.Find("icon").GetComponent<UISprite>();
    }

    public void SetData(int name, int des,float param,float conflictCut)
    {
        mSprIcon.spriteName = GetIcon(name);
        mLabName.text = LanguageManager.Instance.GetLanguage(name.ToString());
        string num = GetParamStr(param);
        mLabDes.text = string.Format(LanguageManager.Instance.GetLanguage(des.ToString()),num);

        if (conflictCut > 0)
        {
            string str = string.Format("[ff0000](-{0}{1})[-]", GetParamStr(conflictCut),"%");
            mLabDes.text += str;
        }
    }

    /// <summary>
    /// Only ids 20011 to 20014 have icons; any other id gives an empty sprite name.
    /// </summary>
    private string GetIcon(int name)
    {
        switch (name)
        {
            case 20011:
                return "icon_shilizengchan";
            case 20012:
                return "icon_shilicaiji";
            case 20013:
                return "icon_shilibaohu";
            case 20014:
                return "icon_quzhuwaidi";
        }
        return string.Empty;
    }

    private string GetParamStr(float param)
    {
        // Converts a fraction to a whole percent, rounding half up for non-negative values. For
        // example, 0.125 becomes 12.5 + 0.5 = 13, while 0.124 becomes 12.9 and truncates to 12.
        return ((int)(param * 100 + 0.5f)).ToString();
    }

	public void Dispose()
	{
        // Returns the object to the pool under the class-name key before dropping the transform
        // reference.
        PoolManager.Instance.AddToPool("AllianceBuildFunctionItem", gameObject);
        transform = null;
	}
}
