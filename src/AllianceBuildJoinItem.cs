/*
 * Scroll row that closes the army list and shows a localized hint about joining. SetData copies
 * the flags from the AlliBuildArmyInfo in the scroll data, picks the text and shows the row, and
 * Clear hides it.
 */
using UnityEngine;
using Dragon;
public class AllianceBuildJoinItem : ScrollItem
{
    private UILabel mLabMsg;

    private bool isSelfBuild;
    private int iIsHave;
    private int posX;
    private int posY;
    private ConstructionType type;
    public AllianceBuildJoinItem()
    { }

    void Awake()
    {
        mLabMsg = transform.Find("Lbl_Tip").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick = OnClickJoin;
    }

    public override void SetData(ScrollData data)
    {
        // data.data must be an AlliBuildArmyInfo. Otherwise the as-cast gives null and the next
        // line throws.
        AlliBuildArmyInfo info = data.data as AlliBuildArmyInfo;
        isSelfBuild = info.isSelfBuild;
        iIsHave = info.iIsHave;
        type = info.type;
        posX = info.posX;
        posY = info.posY;

        // Collecting rows always show the send text. For Constructing, an own-alliance building
        // with iIsHave 0 or 1 shows join, one with -1 shows join-attack, and another alliance's
        // building shows join-destroy. An own building with any other iIsHave value keeps its
        // previous text.
        if (info.type == ConstructionType.Collecting)
        {
            mLabMsg.text = LanguageManager.Instance.GetLanguage("AllianceResource_Send");
        }
        else if (info.type == ConstructionType.Constructing)
        {
            if (isSelfBuild && (iIsHave == 0 || iIsHave == 1))
            {
                mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuild");
            }
            else if (isSelfBuild && iIsHave == -1)
            {
                mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuildAttack");
            }
            else if (!isSelfBuild)
            {
                mLabMsg.text = LanguageManager.Instance.GetLanguage("JoinAlliBuildDestroy");
            }  
        }
        gameObject.SetActive(true);
    }

    public override void Clear()
    {
        gameObject.SetActive(false);
    }

    private void OnClickJoin(GameObject go)
    {
    }
}
