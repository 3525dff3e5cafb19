/*
 * Wraps one pooled army card and keeps its icon, name, level and count widgets found once in the
 * constructor. The SetData overloads take different sources (formation DTOs, battle soldiers) and
 * route them to the same widgets; the FormationDTO overload with an overlook level can hide the
 * level and count for another player's formation. Dispose hands the GameObject back to the pool
 * under a key built from the prefab number, so an instance must not be used after Dispose.
 */
using Dragon;
using UnityEngine;
using slg.protocol;

public class ArmyItem
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    private UISprite iconBgSp;
    private UISprite iconSp;
    private UILabel nameLab;
    private UILabel levelLab;
    private UILabel numLab;
    /// <summary>
    /// Appended to "ArmyItem" to form the pool key in Dispose; for example prefab 2 gives
    /// "ArmyItem2".
    /// </summary>
    private int prefab;

    public ArmyItem(GameObject go, int prefab)
    {
        gameObject = go;
        this.prefab = prefab;
        transform = gameObject.transform;
        iconBgSp = transform.Find("IconBg").GetComponent<UISprite>();
        iconSp = transform.Find("IconBg/Icon").GetComponent<UISprite>();
        nameLab = transform.Find("IconBg/Lab_Name").GetComponent<UILabel>();
        levelLab = transform.Find("IconBg/Lab_Lv").GetComponent<UILabel>();
        numLab = transform.Find("Lab_Num").GetComponent<UILabel>();

        // Both labels start visible; in this class only the overlook overload of SetData hides
        // them.
        levelLab.gameObject.SetActive(true);
        numLab.gameObject.SetActive(true);
    }

    public void SetData(int armyType, int armyNum)
    {
        
    }

    public void SetData(FormationDetailDTO formationDetail)
    {
        // The detail DTO carries a level, so the real level is passed on.
        SetInfo((int)formationDetail.formation.type, formationDetail.formation.count, formationDetail.level);
    }

    public void SetData(FormationDTO formation)
    {
        // A bare FormationDTO has no level here, so 1 is passed.
        SetInfo((int)formation.type, formation.count, 1);
    }

    private void SetInfo(int armyType, int armyNum, int level)
    {
     
    }

    public void SetData(BattleSoldier army)
    {
        // Army configs have no levels, so the card shows level 1.
        ArmyConfig conf = BattleConfigStore.Instance.GetArmyConfig(army.armyID);
        SetArmyIcon(conf.type);
        levelLab.text = string.Format("{0} {1}", LanguageManager.Instance.GetLanguage("Level"), 1);
        // The count goes through GetMoneyNum rather than a plain ToString.
        numLab.text =  GameUtils.GetMoneyNum(army.armyNum);
    }

    public void SetData()
    {
        
    }

    public void SetData(FormationDTO formation, int overlookLevel, bool isOneSelf)
    {
        SetData(formation);
        // For the player's own formation the visibility stays as it was; for others it follows the
        // viewer's overlook level, for example 8 shows the level but hides the count, and 9 or
        // more shows both.
        if (!isOneSelf)
        {
            levelLab.gameObject.SetActive(overlookLevel >= 7);
            numLab.gameObject.SetActive(overlookLevel >= 9);
        }
    }

    private void SetArmyIcon(int armyType)
    {
    }

    public void Dispose()
    {
        // The key must match the one the card was pooled under, which depends on prefab.
        PoolManager.Instance.AddToPool(string.Format("ArmyItem{0}", prefab), gameObject);
    }
}
