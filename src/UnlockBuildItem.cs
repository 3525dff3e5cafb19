/*
 * Wraps one pooled row for a building offered for construction. The constructor finds the icon,
 * name and description widgets, localizes the button label and wires its click. SetData shows the
 * localized name and description and stores the building type and a callback; a click passes that
 * type to the callback. Clear returns the GameObject to the pool and drops the reference, so the
 * item is not used afterwards.
 */
using System;
using UnityEngine;

public class UnlockBuildItem 
{
    private GameObject gameObject;
    private Transform transform;
    private UISprite icon;
    private UILabel name;
    private UILabel des;
    private eBuildingType type;
    private Action<eBuildingType> action;


    public UnlockBuildItem(GameObject go)
    {
        this.gameObject = go;
        this.transform = gameObject.transform;
        icon = transform.Find("Spr_icon").GetComponent<UISprite>();
        name = transform.Find("Lab_name").GetComponent<UILabel>();
        des = transform.Find("Lab_des").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Btn_Build").gameObject).onClick = OnClickBtn;
        UILabel label = transform.Find("Btn_Build/label").GetComponent<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("BuildConstruct");
    }

    public void SetData(BuildingConfig cfg, Action<eBuildingType> action)
    {
        // Config name and description values are turned into text keys for the language lookup.
        name.text = LanguageManager.Instance.GetLanguage(cfg.name.ToString());
        des.text = LanguageManager.Instance.GetLanguage(cfg.des.ToString());
        type = (eBuildingType)cfg.buildingType;
        this.action = action;
    }
    private void OnClickBtn(GameObject go)
    {
        // Without a callback from SetData the click does nothing.
        if (action != null)
        {
            action(type);
        }
    }

    /// <summary>
    /// The GameObject goes back under "UnlockBuildItem", the name UnlockNewBuildingView takes it
    /// with.
    /// </summary>
    public void Clear()
    {
        PoolManager.Instance.AddToPool("UnlockBuildItem",gameObject);
        gameObject = null;
    }
}
