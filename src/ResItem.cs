/*
 * Wrapper around one pooled resource row. The constructor finds the icon, amount and operate
 * labels. SetData shows a resource type's icon and its amount formatted by GetMoneyNum. Dispose
 * hides the operate label and returns the object to the pool under "ResItem".
 */
using UnityEngine;

/// <summary>
/// 盟战仓库item
/// </summary>
public class ResItem
{
    private UISprite mSprIcon;
    private UILabel mLabNum;
   public UILabel mLabOperateRes { get; private set; }  
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; } 

    public ResItem(GameObject go)
    {
        this.gameObject = go;
        transform = gameObject.transform;
        mSprIcon=transform.Find("Spr_Icon").GetComponent<UISprite>();
        mLabNum = transform.Find("Lab_Num").GetComponent<UILabel>();
        mLabOperateRes = transform.Find("Lab_OperateRes").GetComponent<UILabel>();
    }

    public void SetData(Dragon.FinanceInfo info)
    {
        mSprIcon.spriteName=DatabaseManager.PlayerDatabase.GetPropertyIcon(info.type);
        mLabNum.text = GameUtils.GetMoneyNum(info.value);
    }

    public void Dispose()
    {
        mLabOperateRes.gameObject.SetActive(false);
        PoolManager.Instance.AddToPool("ResItem", this.gameObject);
    }
}
