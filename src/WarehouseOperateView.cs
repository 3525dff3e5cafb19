/*
 * Store or take screen for alliance warehouse resources. Show receives the operation, a map
 * position, the resource list and the stored totals; ShowNum turns the totals into storeMax, the
 * amount that may still be stored, and ShowInfo builds one ResItem and one WarehouseOperateItem
 * per resource that the castle level allows. Each operate item lets the player pick an amount by
 * slider or input field; after a slider change it calls SelectChange, which sums all selections
 * into currentNum, and GetCurrentMax hands back the shared amount left for storing. The button
 * checks the limits and the selection and then closes the screen; Hide disposes both item lists
 * together.
 */
using System.Collections.Generic;
using Dragon;
using UnityEngine;

[UI(Layer = UILayer.Default, IsFull = true)]
public class WarehouseOperateView : View
{
    private UILabel mLabAllCount;
    private UILabel mLabTadayCount;

    private UILabel mLabOperateTitle;
    private UILabel mLabBtn;
    private UISprite mSprBtn;

    private UIGrid resItemGrid;
    private UIScrollView operScroll;
    private UIGrid operateItemGrid;
    private List<ResItem> resItemList;
    private List<WarehouseOperateItem> operateItemList;

    private int posX;
    private int posY;
    /// <summary>
    /// Public because each WarehouseOperateItem reads it to pick store or take rules.
    /// </summary>
    public eWarehouseOperate operate;
    private List<FinanceInfo> infos;

    /// <summary>
    /// Smaller of the total and the daily room left; zero or negative blocks storing.
    /// </summary>
    private int storeMax;



    /// <summary>
    /// Sum of selectNum over all operate items, recomputed by SelectChange.
    /// </summary>
    private int currentNum;


    protected override void Start()
    {
        resItemList = new List<ResItem>();
        operateItemList = new List<WarehouseOperateItem>();

        mLabAllCount = GetChildGO("Top/ResState/Value_AllCount").GetComponent<UILabel>();
        mLabTadayCount = GetChildGO("Top/ResState/Value_TadayCount").GetComponent<UILabel>();
        mLabBtn = GetChildGO("Bottom/Btn/Label").GetComponent<UILabel>();
        mSprBtn = GetChildGO("Bottom/Btn").GetComponent<UISprite>();
        mLabOperateTitle = GetChildGO("Top/Info2/Lab_Valume").GetComponent<UILabel>();


        resItemGrid = GetChildGO("Top/Info1/UIGrid").GetComponent<UIGrid>();
        operScroll = GetChildGO("Top/Info2/UIScrollView").GetComponent<UIScrollView>();
        operateItemGrid = GetChildGO("Top/Info2/UIScrollView/UIGrid").GetComponent<UIGrid>();

        GameObject go = GetChildGO("Bottom/Btn");
        UIEventListener.Get(go).onClick = OnClickBtn;

        UILabel lab = GetChildGO("Top/ResState/Lab_All").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("AllCount");
        lab = GetChildGO("Top/ResState/Lab_Taday").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("TadayCount");

        lab = GetChildGO("Top/Info1/Lab_Valume").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WarehouseStoreRes");
        lab = GetChildGO("Top/Info1/Lab_des").GetComponent<UILabel>();
        lab.text = LanguageManager.Instance.GetLanguage("WarehouseStoreDestail");
    }

    private void OnClickBtn(GameObject go)
    {
        // Only storing is blocked by a used-up limit; taking ignores storeMax.
        if (storeMax <= 0 && operate == eWarehouseOperate.Store)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("StoreIllTip1"), true);
            return;
        }
        // A fresh list of the selected amounts; this local hides the field of the same name.
        List<FinanceInfo> infos = GetSelectRes();
        if (infos == null || infos.Count <= 0)
        {
            UIHelper.Tip(LanguageManager.Instance.GetLanguage("StoreIllTip"), true);
            return;
        }

        MapData mapdata = DatabaseManager.MapDatabase.GetMapData(posX, posY, false);
        int oper = operate == eWarehouseOperate.Store ? 10 : 11;
        OnClickBack();
    }

    protected override void Adaptive()
    {
        int deviceH = Global.deviceHeight - Global.designHeight;
        Transform trans = GetChildGO("Top/Info2").transform;
        UIWidget bg = GetChildGO("Top/Info2/bg").GetComponent<UIWidget>();
        if (deviceH > 0)
        {
            // For example deviceH 200 gives needAdd 50: the panel moves down 50, the background
            // grows 150 and cell height grows by 45, capped at 90; a negative deviceH only shrinks
            // the background.
            int needAdd = (int)(deviceH * 0.25f);
            GameUtils.SetLocalPosY(trans, trans.localPosition.y - needAdd);
            bg.height += (deviceH - needAdd);
            operateItemGrid.cellHeight += (deviceH - needAdd) * 0.3f;
            operateItemGrid.cellHeight = Mathf.Min(operateItemGrid.cellHeight, 90);
        }
        else
        {
            bg.height += deviceH;
        }
    }

    protected override void Show(params object[] data)
    {
        // The resource title view gets OnClickBack as its callback.
        UIManager.Instance.Show("ResourceTitleView", new ResourceTitleCallback(OnClickBack));
        if (data.Length > 0)
        {
            // Expected layout: [0] eWarehouseOperate, [1] and [2] int position, [3]
            // List<FinanceInfo>, [4] int total stored, [5] long stored today; the unboxing casts
            // throw on any other boxed type, such as an int in [5].
            operate = (eWarehouseOperate)data[0];
            posX = (int)data[1];
            posY = (int)data[2];
            infos = data[3] as List<FinanceInfo>;
            ShowNum((int)data[4], (long)data[5]);
            ShowInfo();
        }
    }

    public override void Back()
    {
        // Back sends an alliance depot request.
        Client.Instance.ClientSender.AskUserAllianceDepotReq();
    }

    protected override void Hide()
    {
        // One index serves both lists, since ShowInfo always adds a ResItem and its operate item
        // together.
        for (int i = 0; i < resItemList.Count; i++)
        {
            resItemList[i].Dispose();
            operateItemList[i].Dispose();
        }
        resItemList.Clear();
        operateItemList.Clear();
    }

    private void OnClickBack()
    {
        UIManager.Instance.Hide("ResourceTitleView");
        UIManager.Instance.Hide("WarehouseOperateView");
        UIManager.Instance.ShowLua("MainView", UILayer.Default, false);
    }

    private void ShowNum(int allNum, long tadayNum)
    {
        AllianceBuildingConfig conf = DatabaseManager.AllianceBuildDatabase.GetBuildConfigById(10081);
        // parameter[1] is used as the total limit and parameter[0] as the daily limit; for example
        // limits 1,000,000 and 200,000 with 900,000 stored and 150,000 today give storeMax =
        // min(100,000, 50,000) = 50,000.
        int max = conf.parameter[1];
        int tadayMax = conf.parameter[0];
        storeMax = Mathf.Min(max - allNum, tadayMax - (int)tadayNum);

        mLabAllCount.text = string.Format("{0}/{1}", GameUtils.GetMoneyNum(allNum), GameUtils.GetMoneyNum(max));
        // tadayNum is cut to int for display.
        mLabTadayCount.text = string.Format("{0}/{1}", GameUtils.GetMoneyNum((int)tadayNum), GameUtils.GetMoneyNum(tadayMax));

    }

    private void ShowInfo()
    {
        // Starts gray; SelectChange turns it blue once anything is selected.
        mSprBtn.spriteName = "Btn_gray";

        string operateRes = LanguageManager.Instance.GetLanguage(operate == eWarehouseOperate.Store ? "Store" : "Take");
        mLabOperateTitle.text = string.Format(LanguageManager.Instance.GetLanguage("WarehouseOperateRes"), operateRes);
        mLabBtn.text = operateRes;

        int castleLevel = DatabaseManager.BuildingDatabase.CastleBuilding.level;
        for (int i = 0; i < infos.Count; i++)
        {
            FinanceInfo info = infos[i];
            // && binds tighter than ||, so type 1000303 is skipped below castle level 10 and
            // 1000304 below 15; a skipped type gets neither item, which keeps the two lists
            // paired.
            if (info.type == 1000303 && castleLevel < 10 || info.type == 1000304 && castleLevel < 15)
            {
                continue;
            }

            GameObject itemObj = PoolManager.Instance.GetAtPool("View", "ResItem", resItemGrid.transform);
            ResItem resItem = new ResItem(itemObj);
            resItem.SetData(info);
            resItemList.Add(resItem);

            itemObj = PoolManager.Instance.GetAtPool("View", "WarehouseOperateItem", operateItemGrid.transform);
            WarehouseOperateItem operItem = new WarehouseOperateItem(itemObj, this);
            // The operate item writes its +/- preview into the paired ResItem's label.
            operItem.SetData(info, resItem.mLabOperateRes, storeMax);
            operateItemList.Add(operItem);
        }

        resItemGrid.Reposition();
        operScroll.ResetPosition();
        operateItemGrid.Reposition();
    }

    public int GetCurrentMax()
    {
        // For example storeMax 50,000 with 30,000 selected returns 20,000; an overdraw returns 0,
        // never a negative value.
        int temp = storeMax - currentNum;
        return Mathf.Max(0, temp);
    }

    public void SelectChange()
    {
        currentNum = 0;
        for (int i = 0; i < operateItemList.Count; i++)
        {
            currentNum += operateItemList[i].selectNum;
        }

        // Button colour only; OnClickBtn does its own checks.
        mSprBtn.spriteName = currentNum > 0 ? "Btn_blue" : "Btn_gray";
    }

    private List<FinanceInfo> GetSelectRes()
    {
        List<FinanceInfo> infos = new List<FinanceInfo>();
        for (int i = 0; i < operateItemList.Count; i++)
        {
            int selectNum = operateItemList[i].selectNum;
            if (selectNum > 0)
            {
                FinanceInfo infoTemp = new FinanceInfo();
                // Each selected resource becomes a new FinanceInfo carrying its type and chosen
                // amount; rows at zero are left out.
                infoTemp.type = (int)operateItemList[i].type;
                infoTemp.value = selectNum;
                infos.Add(infoTemp);
            }
        }

        return infos;
    }

    /// <summary>
    /// One resource row whose slider and input field both set selectNum within operateMax and, when
    /// storing, within the amount the view still allows.
    /// </summary>
    class WarehouseOperateItem
    {
        private WarehouseOperateView view;
        public GameObject gameObject { get; private set; }
        public Transform transform { get; private set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public eProperty type { get; private set; }
        private UISprite icon;

        private UISlider mSlider;
        private UIInput mInpVaule;
        private UILabel mLabNum;
        private UISprite mSprSliderBg;

        /// <summary>
        /// 当前最大操作数量
        /// </summary>
        private int operateMax;

        /// <summary>
        /// Label on the paired ResItem that shows the pending change, green with "+" for store and
        /// red with "-" for take.
        /// </summary>
        private UILabel operateResLab;


        /// <summary>
        /// Chosen amount; read by the view to sum the selection and build the request list.
        /// </summary>
        public int selectNum { get; private set; }


        public WarehouseOperateItem(GameObject go, WarehouseOperateView view)
        {
            this.gameObject = go;
            this.transform = gameObject.transform;
            this.view = view;
            icon = transform.Find("Spr_Icon").GetComponent<UISprite>();
            mSlider = transform.Find("Slider_Bar").GetComponent<UISlider>();
            mSprSliderBg = transform.Find("Slider_Bar/BarBg").GetComponent<UISprite>();
            mInpVaule = transform.Find("Inp_Value").GetComponent<UIInput>();
            mLabNum = transform.Find("Inp_Value/Lab_Value").GetComponent<UILabel>();
        }

        public void SetData(FinanceInfo info, UILabel operateRes, int storeMax)
        {
            this.type = (eProperty)info.type;
            int resSelf = (int)DatabaseManager.PlayerDatabase.GetPropertyValue(type);
            // When storing the cap is the player's own amount limited by storeMax, for example
            // 80,000 owned and 50,000 allowed give 50,000; when taking it is the amount in the
            // warehouse.
            operateMax = view.operate == eWarehouseOperate.Store ? Mathf.Min(resSelf, storeMax) : info.value;
            operateResLab = operateRes;
            operateResLab.gameObject.SetActive(true);
            operateResLab.text = string.Empty;
            operateResLab.color = view.operate == eWarehouseOperate.Store ? Color.green : Color.red;

            icon.spriteName = DatabaseManager.PlayerDatabase.GetPropertyIcon(info.type);

            // Handlers are added on every SetData and removed in Dispose.
            EventDelegate.Add(mSlider.onChange, SliderChange);
            EventDelegate.Add(mInpVaule.onChange, InputChange);
            mSprSliderBg.width = 0;
            mSlider.value = 0;
            mInpVaule.value = "0";
        }

        /// <summary>
        /// Slider修改
        /// </summary>
        private void SliderChange()
        {
            // A zero cap keeps the slider at 0 and avoids dividing by operateMax below.
            if (operateMax <= 0)
            {
                mSlider.value = 0;
                return;
            }

            if (view.operate == eWarehouseOperate.Store)
            {
                int max = view.GetCurrentMax();
                // temp is the increase over the current pick; for example operateMax 50,000,
                // selectNum 10,000 and 10,000 left overall, a slider at 0.6 asks for 20,000 more,
                // so the slider snaps to 0.4 and selectNum becomes 20,000.
                int temp = Mathf.RoundToInt(mSlider.value * operateMax) - selectNum;
                if (temp > max)
                {
                    mSlider.value = (float)(selectNum + max) / operateMax;
                    selectNum += max;
                }
                else
                {
                    selectNum = Mathf.RoundToInt(mSlider.value * operateMax);
                }
            }
            else if (view.operate == eWarehouseOperate.Take)
            {
                selectNum = Mathf.RoundToInt(mSlider.value * operateMax);
                // Snaps the slider to the position of the rounded whole amount.
                mSlider.value = (float)selectNum / operateMax;
            }

            mInpVaule.value = selectNum.ToString();
            // The filled bar scales to 320 pixels at full value, for example 128 at 0.4.
            mSprSliderBg.width = (int)(mSlider.value * 320);

            if (selectNum > 0)
            {
                operateResLab.text = view.operate == eWarehouseOperate.Store ? "+" : "-";
                operateResLab.text += GameUtils.GetMoneyNum(selectNum);
            }
            else
            {
                operateResLab.text = string.Empty;
            }
            // Lets the view recompute the total and the button colour.
            view.SelectChange();
        }

        /// <summary>
        /// 输入框修改
        /// </summary>
        private void InputChange()
        {
            int tempNum;
            // Text that is not a whole number leaves tempNum at 0, so the selection resets to 0.
            if (int.TryParse(mInpVaule.value, out tempNum))
            {
                // Clamped to 0..operateMax, and for storing to this row's current pick plus what
                // is left overall.
                tempNum = tempNum < 0 ? 0 : tempNum;
                tempNum = tempNum > operateMax ? operateMax : tempNum;

                if (view.operate == eWarehouseOperate.Store)
                {
                    int max = view.GetCurrentMax();
                    tempNum = tempNum > max + selectNum ? max + selectNum : tempNum;
                }
            }

            selectNum = tempNum;
            mSlider.value = (float)selectNum / operateMax;
            mInpVaule.value = selectNum.ToString();
        }

        public void Dispose()
        {
            // Handlers come off before the values reset, and the object goes back under the name
            // ShowInfo took it with.
            view = null;
            if (mSlider != null)
            {
                EventDelegate.Remove(mSlider.onChange, SliderChange);
                mSlider.value = 0;
                mSlider = null;
            }
            if (mInpVaule != null)
            {
                EventDelegate.Remove(mInpVaule.onChange, InputChange);
                mInpVaule.value = "0";
                mInpVaule = null;
            }


            PoolManager.Instance.AddToPool("WarehouseOperateItem", gameObject);
        }

    }
}
