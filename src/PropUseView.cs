/*
 * Popup for using an item in a chosen amount. Show stores the ItemData, checks the age
 * requirement, lays out the panel and resets the amount to 1. A slider, plus and minus buttons,
 * and a text field all drive one count, SelectNum. Use first runs CheckUseItem, which may open
 * another view instead. It then either calls a Lua function passed to Show or sends a use request
 * built from the config id and the count.
 */
using System;
using UnityEngine;
using slg.protocol;
using LuaInterface;

[UIAttribute(Layer = UILayer.Secondary)]
public class PropUseView : View
{
    /// <summary>
    /// Optional Lua callback taken from Show's second argument. When set, it receives the item id
    /// and count in place of the server request.
    /// </summary>
    private LuaFunction coustomUseCall;

    private GameObject mBtnBack;
    private GameObject mBtnUse;
    private UISprite mSprUse;
    private UILabel mLabTip;
    private TweenAlpha tweenAlpha;
    private TweenScale tweenScale;
    private Transform topTF;
    private Transform bottomTF;
    private GameObject lineObj;

    private Transform mSliderGo;
    private UISlider mSlider;
    private GameObject mBtnAdd;
    private GameObject mBtnCut;
    private UIInput mInpVaule;
    private UILabel mLabNum;

    private UISprite mSprBg;
    private UILabel mPropName;
    private UILabel mDes;
    /// <summary>
    /// The setter clamps to 1..itemData.Number, so it needs itemData set. For a stack of 10,
    /// assigning 0 gives 1 and assigning 12 gives 10.
    /// </summary>
    protected int SelectNum
    {
        get { return _mSelectNum; }
        set { _mSelectNum = Mathf.Clamp(value, 1, itemData.Number); }
    }

    private PropItem propItem;
    private ItemData itemData;
    private bool isUse;
    private string cannotTip;
    private int _mSelectNum;
    protected override void Start()
    {
        mBtnBack = GetChildGO("Center/Btn_Back");
        mBtnUse = GetChildGO("Center/Bottom/Btn_Use");
        mSprUse = mBtnUse.GetComponent<UISprite>();
        mLabTip = GetChildGO("Center/Bottom/Lab_Tip").GetComponent<UILabel>();
        tweenAlpha = GetChildGO("Center").GetComponent<TweenAlpha>();
        tweenScale = GetChildGO("Center").GetComponent<TweenScale>();

        mSliderGo = GetChildGO("Center/Slider_Bar").transform;
        mSlider = mSliderGo.GetComponent<UISlider>();
        mBtnAdd = mSliderGo.Find("Btn_Add").gameObject;
        mBtnCut = mSliderGo.Find("Btn_Cut").gameObject;
        mInpVaule = mSliderGo.Find("Inp_Value").GetComponent<UIInput>();
        mLabNum = mSliderGo.Find("Inp_Value/Lab_Value").GetComponent<UILabel>();

        mSprBg = GetChildGO("Center/bg").GetComponent<UISprite>();
        bottomTF = GetChildTF("Center/Bottom");
        topTF = GetChildTF("Center/Top");
        lineObj = GetChildGO("Center/Line");
        mPropName = GetChildGO("Center/Top/Lab_ItemName").GetComponent<UILabel>();
        mDes = GetChildGO("Center/Top/Lab_Des").GetComponent<UILabel>();

        GameObject itemObj = PoolManager.Instance.GetAtPool("View", "PropItem", GetChildTF("Center/Top/PropItemContainer"));
        propItem = new PropItem(itemObj);

        UIEventListener.Get(mBtnBack).onClick = OnClickBack;
        UIEventListener.Get(mBtnUse).onClick = OnClickUse;
        UIEventListener.Get(mBtnAdd).onClick = OnClickChangeVaule;
        UIEventListener.Get(mBtnCut).onClick = OnClickChangeVaule;
        mSlider.onChange.Add(new EventDelegate(OnSliderChangeVaule));
        mInpVaule.onChange.Add(new EventDelegate(OnInputChangeVaule));
    }

    protected override void LanguageText()
    {
        UILabel label = mBtnUse.GetComponentInChildren<UILabel>();
        label.text = LanguageManager.Instance.GetLanguage("Use");
    }

    protected override void Show(params object[] data)
    {
        // Subscribed on every Show and removed in Hide. Without the removal, each earlier opening
        // would add another call per press.
        UICamera.onPress += OnPress;
        SetData((ItemData)data[0]);
        // Cleared when absent, so a callback from a previous Show is not reused.
        if (data.Length > 1 && data[1] != null)
        {
            coustomUseCall = (LuaFunction)data[1];
        }
        else
        {
            coustomUseCall = null;
        }
    }

    protected override void Hide()
    {
        UICamera.onPress -= OnPress;
        itemData = null;
        isUse = true;
        cannotTip = string.Empty;
    }

    /// <summary>
    /// Keeps the display in step with SelectNum. A press anywhere except the input field rewrites
    /// the label, and every release rewrites the field text from the count.
    /// </summary>
    private void OnPress(GameObject go, bool state)
    {
        if (go != mInpVaule.gameObject)
        {
            mLabNum.text = SelectNum.ToString();
        }
        if (!state)
        {
            mInpVaule.value = SelectNum.ToString();
        }
    }

    private void StrengthConfirm()
    {
        ItemDTO items = DatabaseManager.ItemDatabase.CreateItem(itemData.config.id, SelectNum);
        Client.Instance.ClientSender.ItemsUseRequest(items);
        UIManager.Instance.Hide("PropUseView");
    }

    private void OnClickUse(GameObject go)
    {
        if (CheckUseItem())
        {
            if (coustomUseCall == null)
            {
                // For type 39, the Lua helper checks the total (count times parameter1).
                // results[0] says whether to warn and results[1] holds the message. OK sends the
                // request and Cancel sends nothing.
                if (itemData.config.type == 39)
                {
                    object[] results = LuaUtils.CallFunction("LuaHelper", "CheckUseMaxTip", SelectNum * itemData.config.parameter1);
                    bool isShowTip = Convert.ToBoolean(results[0]);
                    string msg = results[1].ToString();
                    if (isShowTip)
                    {
                        UIHelper.Dialog2(string.Empty, msg, LanguageManager.Instance.GetLanguage("OK"), StrengthConfirm,
                        LanguageManager.Instance.GetLanguage("Cancel"), null, false);
                    }
                    else
                    {
                        StrengthConfirm();
                    }
                }
                else
                {
                    StrengthConfirm();
                }
            }
            else
            {
                coustomUseCall.Call(itemData.config.id, SelectNum);
                UIManager.Instance.Hide("PropUseView");
            }
            // The details popup is hidden as soon as use is accepted, even while the warning
            // dialog is still open.
            UIManager.Instance.Hide("PropDetailsView");
        }
    }

    /// <summary>
    /// Returns true only when the item can go straight to the use request. An item blocked by age
    /// shows the stored tip, and 1042501 opens the rename view. The four resource ids either open
    /// ItemIncreaseView for a building that can be boosted, whose callback requests a speed-up for
    /// that building with the chosen item, or show a tip naming the building. All of these return
    /// false.
    /// </summary>
    private bool CheckUseItem()
    {
        if (!isUse)
        {
            UIHelper.Tip(cannotTip, false);
            return false;
        }

        int id = itemData.config.id;
        if (id == 1042501)
        {
            UIManager.Instance.ShowLua("PlayerChangeNameView", UILayer.Pupop, false, false);
            return false;
        }
        eBuildingType buildingType = eBuildingType.None;
        if (id == 1041501)
        {
            buildingType = eBuildingType.GoldOre;
        }
        else if (id == 1041601)
        {
            buildingType = eBuildingType.Sawmill;
        }
        else if (id == 1041701)
        {
            buildingType = eBuildingType.Quarry;
        }
        else if (id == 1041801)
        {
            buildingType = eBuildingType.IronOre;
        }
        if (buildingType != eBuildingType.None)
        {
            BuildingData data = DatabaseManager.BuildingDatabase.GetCanIncreaseBuilding(buildingType);
            if (data != null)
            {
                UIManager.Instance.Show("ItemIncreaseView", new Action<int>((int itemID) =>
                {
                    Client.Instance.ClientSender.ResourceBuildingSpeedUpRequest(data.id, false, itemID);
                }), data);
            }
            else
            {
                BuildingConfig cfg = DatabaseManager.BuildingDatabase.GetBuildConfig(buildingType,1);
                string name = LanguageManager.Instance.GetLanguage(cfg.name);
                UIHelper.Tip(string.Format(LanguageManager.Instance.GetLanguage("UseIncreaseItemTip"), name), false);
            }
            return false;
        }
        return true;
    }

    private void OnSliderChangeVaule()
    {
        // Rounds the slider position to a count: a stack of 10 at 0.34 gives 3. The setter raises
        // 0 to 1, so the far left means 1.
        int num = Mathf.RoundToInt(mSlider.value * itemData.Number);
        if (num != SelectNum)
        {
            SelectNum = num;
            mLabNum.text = SelectNum.ToString();
        }
    }

    private void OnInputChangeVaule()
    {
        if (!string.IsNullOrEmpty(mInpVaule.value))
        {
            int num;
            // A failed parse leaves 0, which the clamp raises to 1. The text 25 on a stack of 10
            // becomes 10 and puts the slider at 1.0.
            int.TryParse(mInpVaule.value, out num);
            num = Mathf.Clamp(num, 1, itemData.Number);
            mInpVaule.value = num.ToString();
            // Sends count 1 to slider position 0, the left end that SetData uses, which rounds
            // back to 1. Without this, 1 would sit at 1/Number.
            num = num == 1 ? 0 : num;
            ResetSliderValue(num);
        }
    }

    private void OnClickChangeVaule(GameObject go)
    {
        if (go == mBtnAdd)
        {
            ResetSliderValue(SelectNum + 1);
        }
        else
        {
            // Minus from 2 gives 1, which maps to position 0 just as in the input handler. Minus
            // from 1 gives 0, which is also position 0.
            int num = SelectNum - 1;
            num = num == 1 ? 0 : num;
            ResetSliderValue(num);
        }
    }

    private void OnClickBack(GameObject go)
    {
        UIManager.Instance.Hide("PropUseView");
    }

    private void ResetSliderValue(int number)
    {
        mSlider.value = number / (float)itemData.Number;
    }

    private void SetData(ItemData data)
    {
        itemData = data;
        CheckItem();
        int height = 420;
        int adaptY = 40;
        int subH = 80;
        // The single-use layout hides the slider and shrinks the background from 420 to 340. It
        // moves the top block down 40 and the bottom block up 40. It applies to non-batch items,
        // type 42, a stack of one, or an item blocked by age. CheckItem must run first because
        // isUse feeds this test.
        bool isOne = itemData.config.batch == 0 || itemData.config.type == 42 || itemData.Number == 1 || !isUse;
        mSliderGo.gameObject.SetActive(!isOne);
        mSprBg.height = isOne ? height - subH : height;
        GameUtils.SetLocalPosY(topTF, isOne ? -adaptY : 0);
        GameUtils.SetLocalPosY(bottomTF, isOne ? adaptY : 0);

        // The divider line shows only when the item is batch-usable, usable and its stack is one
        // or fewer.
        bool canUseSlider = itemData.config.batch == 0 || itemData.Number > 1 || !isUse;
        lineObj.SetActive(!canUseSlider);
        mPropName.text = DatabaseManager.ItemDatabase.GetItemName(itemData.config);
        mDes.text = DatabaseManager.ItemDatabase.GetItemDes(itemData.config);
        propItem.SetItem(itemData, null);
        mLabTip.text = isUse ? string.Format(LanguageManager.Instance.GetLanguage("UseItemMsg"), DatabaseManager.ItemDatabase.GetItemName(itemData.config)) : cannotTip;
        mSprUse.spriteName = isUse ? "btn_blue" : "btn_gray";
        // The slider goes to its left end, then the backing field is written directly, so the
        // count is 1 whatever the slider handler computed.
        ResetSliderValue(0);
        _mSelectNum = 1;
        mLabNum.text = SelectNum.ToString();
    }

    private void CheckItem()
    {
        // Stone needs age 3 and iron ore needs age 4, and the tip names the age required. Every
        // other item is usable, which also clears any state left by the previous item.
        int age = AgeChangeShare.currentAge;
        if (itemData.type == eItemType.Stone && age < 3)
        {
            isUse = false;
            string ageName = AgeChangeShare.GetAgeName(3);
            cannotTip = string.Format(LanguageManager.Instance.GetLanguage("NeedAgeLevel"), ageName);
        }
        else if (itemData.type == eItemType.IronOre && age < 4)
        {
            isUse = false;
            string ageName = AgeChangeShare.GetAgeName(4);
            cannotTip = string.Format(LanguageManager.Instance.GetLanguage("NeedAgeLevel"), ageName);
        }
        else
        {
            isUse = true;
            cannotTip = string.Empty;
        }
    }
}
