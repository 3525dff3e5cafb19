/*
 * Static helpers that UI code calls to open views, call Lua functions and adjust NGUI widgets.
 * Most helpers open a view through UIManager.Instance.Show with positional arguments, so argument
 * order must match the index each view's Show reads (AgeUpTip pairs with AgeUpTipView this way).
 * Others route work to Lua modules, manage a pooled CommonHeadItem child, and rewrite label text:
 * truncating with an ellipsis, coloring costs, and turning x,y coordinates into MapPos links, with
 * GetMapPosIndex finding each coordinate's bounds.
 */
using LuaInterface;
using slg.protocol;
using System.Text;
using UnityEngine;

public class UIHelper
{
    public delegate void DialogCallBack();
    public delegate void TipCallBack();

    /// <summary>
    /// 提示框
    /// </summary>
    /// <param name="info">提示信息</param>
    public static void Tip(string info, bool isEffect = true)
    {
        // Tips shown this way use Y position -220 and no callback.
        UIManager.Instance.Show("TipView", info, isEffect, -220, null);
    }

    public static void TipWithPos(string info, bool isEffect, int posY)
    {
        UIManager.Instance.Show("TipView", info, isEffect, posY, null);
    }

    public static void UnOpen()
    {
        Tip(LanguageManager.Instance.GetLanguage("AgeNotDispark"), false);
    }

    /// <summary>
    /// 提示框
    /// </summary>
    /// <param name="info">提示信息</param>
    public static void TipCallback(string info, bool isEffect, int posY, TipCallBack callBack)
    {
        UIManager.Instance.Show("TipView", info, isEffect, posY, callBack);
    }

    /// <summary>
    /// 新手引导提示
    /// </summary>
    public static void Guide(string msg, bool isTween = false)
    {
        UIManager.Instance.Show("GuideView", msg, isTween);
    }

    /// <summary>
    /// 警告框
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="msg">提示信息</param>
    /// <param name="btn0">确认</param>
    /// <param name="callBack0">确认回调</param>
    public static void Dialog(string title, string msg, string btn0, DialogCallBack callBack0, bool isClose = true)
    {
        // Dialog, Dialog2, Dialog3 and Dialog4 differ only in which optional buttons and callbacks
        // are appended, so DialogView receives a different number of arguments from each.
        UIManager.Instance.Show("DialogView", title, msg, btn0, callBack0, isClose);
    }

    /// <summary>
    /// 警告框
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="msg">提示信息</param>
    /// <param name="btn0">确认</param>
    /// <param name="callBack0">确认回调</param>
    /// <param name="btn1">取消</param>
    /// <param name="callBack1">取消回调</param>
    public static void Dialog2(string title, string msg, string btn0, DialogCallBack callBack0, string btn1, DialogCallBack callBack1, bool isClose)
    {
        UIManager.Instance.Show("DialogView", title, msg, btn0, callBack0, btn1, callBack1, isClose);
    }

    public static void Dialog3(string title, string msg, string btn0, DialogCallBack callBack0, bool isClose, DialogCallBack closeCallBack)
    {
        UIManager.Instance.Show("DialogView", title, msg, btn0, callBack0, isClose, closeCallBack);
    }

    public static void Dialog4(string title, string msg, string btn0, DialogCallBack callBack0, string btn1, DialogCallBack callBack1,
        bool isClose, DialogCallBack closeCallBack)
    {
        UIManager.Instance.Show("DialogView", title, msg, btn0, callBack0, btn1, callBack1, isClose, closeCallBack);
    }


    /// <summary>
    /// 警告框
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="msg">提示信息</param>
    /// <param name="btn0">确认</param>
    /// <param name="callBack0">确认回调</param>
    public static void PopupDialog(string title, string msg, string btn0, DialogCallBack callBack0, bool isClose = true)
    {
        // Mirrors the Dialog family, targeting PopupDialogView with the same argument layouts.
        UIManager.Instance.Show("PopupDialogView", title, msg, btn0, callBack0, isClose);
    }

    /// <summary>
    /// 警告框
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="msg">提示信息</param>
    /// <param name="btn0">确认</param>
    /// <param name="callBack0">确认回调</param>
    /// <param name="btn1">取消</param>
    /// <param name="callBack1">取消回调</param>
    public static void PopupDialog2(string title, string msg, string btn0, DialogCallBack callBack0, string btn1, DialogCallBack callBack1, bool isClose)
    {
        UIManager.Instance.Show("PopupDialogView", title, msg, btn0, callBack0, btn1, callBack1, isClose);
    }

    public static void PopupDialog3(string title, string msg, string btn0, DialogCallBack callBack0, bool isClose, DialogCallBack closeCallBack)
    {
        UIManager.Instance.Show("PopupDialogView", title, msg, btn0, callBack0, isClose, closeCallBack);
    }

    public static void PopupDialog4(string title, string msg, string btn0, DialogCallBack callBack0, string btn1, DialogCallBack callBack1,
        bool isClose, DialogCallBack closeCallBack)
    {
        UIManager.Instance.Show("PopupDialogView", title, msg, btn0, callBack0, btn1, callBack1, isClose, closeCallBack);
    }

    public static void CostResTip(string title, string msg, long costNum, System.Action action, int propertyType = 1000300)
    {
        UIManager.Instance.Show("CostTipView");
        // The view is opened first and the details follow through MsgCMD.CostResTip; the int
        // property type is cast to eProperty, 1000300 by default.
        Message.Instance.Send(MsgCMD.CostResTip, title, msg, costNum, action, (eProperty)propertyType);
    }

    public static void CostItemTip(string title, string msg, int costNum, System.Action<bool> action, int propId)
    {
        // Same pattern as CostResTip but for an item, through message MsgCMD.CostItemTip. The
        // callback takes a bool.
        UIManager.Instance.Show("CostTipView");
        Message.Instance.Send(MsgCMD.CostItemTip, title, msg, costNum, action, propId);
    }

    [NoToLua]
    public static void OpenAlliance()
    {
        LuaUtils.CallFunction("LuaHelper", "OpenAlliance");
    }

    [NoToLua]
    public static void OpenAge()
    {
        // Opens the age view only while AgeChangeShare.isComplete is false; otherwise nothing
        // happens.
        if (!AgeChangeShare.isComplete)
        {
            UIManager.Instance.ShowLua("AgeChangeView", UILayer.Secondary, false);
        }
    }

    [NoToLua]
    public static void OpenRank()
    {
        LuaUtils.CallFunction("LuaHelper", "OpenRank");
    }

    [NoToLua]
    public static void OpenBuidResDetial()
    {
        LuaUtils.CallFunction("LuaHelper", "OpenBuidResDetial");
    }

    public static void HideMapOperate()
    {
        if (UIManager.Instance.IsShow("MapOperateView"))
        {
            UIManager.Instance.Hide("MapOperateView");
        }

        // After closing MapOperateView, one message matching the current operation mode is sent;
        // any other mode sends none.
        if (MapDatabase.operationMode == eMapOperationMode.MoveCity)
        {
            Message.Instance.Send(MsgCMD.MapMoveCity);
        }
        else if (MapDatabase.operationMode == eMapOperationMode.AllianceBuild)
        {
            Message.Instance.Send(MsgCMD.MapAllianceBuild);
        }
        else if (MapDatabase.operationMode == eMapOperationMode.NuclearsiloLaunch)
        {
            Message.Instance.Send(MsgCMD.MapNuclearsiloLaunch);
        }
        else if (MapDatabase.operationMode == eMapOperationMode.BossPutDown)
        {
            Message.Instance.Send(MsgCMD.BossPutDown);
        }
    }

    public static void SetHead(string icon, long pid, GameObject parent, int size = 78, bool showBg = true, int depth = 0, int vip = 0, bool isDetail = false, string windowName = "")
    {
        // Reuses a child named CommonHeadItem when present; a pooled one is renamed to that name
        // so later calls and RemoveHead find the same object.
        Transform tf = parent.transform.Find("CommonHeadItem");
        if (tf == null)
        {
            GameObject go = PoolManager.Instance.GetAtPool("View", "CommonHeadItem", parent.transform);
            go.name = "CommonHeadItem";
            tf = go.transform;
        }
        CommonHeadItem item = tf.GetComponent<CommonHeadItem>();
        item.SetData(icon, pid, size, showBg, depth, vip, isDetail, windowName);
    }

    public static void RemoveHead(GameObject parent)
    {
        Transform tf = parent.transform.Find("CommonHeadItem");
        if (tf != null)
        {
            tf.GetComponent<CommonHeadItem>().Clear();
            // Cleared before going back to the pool under the CommonHeadItem key.
            PoolManager.Instance.AddToPool("CommonHeadItem", tf.gameObject);
        }
    }

    public static void SetCostLabelColor(UILabel label, int propertyType, long costValue)
    {
        long resValue = DatabaseManager.PlayerDatabase.GetPropertyValue((eProperty)propertyType);
        // NGUI color tags: white when the player holds at least the cost, red otherwise; e.g. 100
        // gold against a cost of 150 shows red.
        string str = resValue >= costValue
              ? "[ffffff]{0}[-]" : "[ff0000]{0}[-]";
        label.text = string.Format(str, GameUtils.GetMoneyNum(costValue));
    }

    public static void SetPlayerExp(UISlider expSlider, UILabel expLabel, int level, long exp)
    {
        // Level 0 means use the current player's level and Exp property, replacing the passed exp.
        if (level == 0)
        {
            level = DatabaseManager.PlayerDatabase.Player.level;
            exp = DatabaseManager.PlayerDatabase.GetPropertyValue(eProperty.Exp);
        }
        PlayerExpConfig config = DatabaseManager.PlayerDatabase.GetPlayerExpConfig(level);
        if (config != null)
        {
            if (expSlider != null)
            {
                // Ratio of current exp to the level's requirement, e.g. 250 of 1000 gives 0.25;
                // nothing is updated when the level has no config.
                expSlider.value = (float)exp / config.exp;
            }
            if (expLabel != null)
            {
                expLabel.text = string.Format("{0}/{1}", exp, config.exp);
            }
        }
    }

    public static void ShowRecharge()
    {
        HideMapOperate();
        // Map operation UI is cleared before ActivityTitleView opens.
        UIManager.Instance.ShowLua("ActivityTitleView", UILayer.Default, false, 0, 1350035);
    }

    [NoToLua]
    public static void SetBuildingOperate(BuildingData buildingData, UnityEngine.Transform buildTf)
    {
        LuaUtils.CallFunction("BuildingOperate", "SetOperate", buildingData, buildTf);
    }

    [NoToLua]
    public static void SetMapOperate(string funName, params object[] data)
    {
        LuaUtils.CallFunction("MapOperate", funName, data);
    }

    [NoToLua]
    public static void SetAllianceWarOperate(string funName, params object[] data)
    {
        LuaUtils.CallFunction("AllianceWarOperate", funName, data);
    }

    public static void SetOrnitMsg(string message, UILabel label, int index, int width)
    {
        bool isOut = false;
        // The loop bound uses the length with NGUI symbols stripped, while Substring cuts the raw
        // message.
        string tempstr = NGUIText.StripSymbols(message);
        int max = tempstr.Length;
        while (index < max)
        {
            // Grows the prefix one character at a time from the caller's starting index until its
            // printed width exceeds width.
            label.text = message.Substring(0, index++);
            if (label.printedSize.x > width)
            {
                isOut = true;
                break;
            }
        }
        if (isOut)
        {
            // index was already incremented past the overflowing prefix, so if 12 characters first
            // overflow, index is 13 and 10 characters plus "..." remain.
            index -= 3;
            label.text = message.Substring(0, index) + "...";
        }
        else
        {
            label.text = message;
        }
    }

    public static void SetLabelAlignment(UILabel label, bool isCenter)
    {
        label.alignment = isCenter ? NGUIText.Alignment.Center : NGUIText.Alignment.Left;
    }

    public static string GetMapPosMsg(string message)
    {
        StringBuilder sb = new StringBuilder();
        while (true)
        {
            int commaIndex = message.IndexOf(',');
            if (commaIndex >= 0)
            {
                int preIndex, suffIndex;
                GetMapPosIndex(message, commaIndex, -1, out preIndex);
                GetMapPosIndex(message, commaIndex, 1, out suffIndex);
                // The span is wrapped only when digits are valid on both sides of the comma; e.g.
                // "A12,34" becomes "A" followed by [url=MapPos:12,34][u]12,34[/u][/url], provided
                // 12 and 34 are within MapUtils.MaxPosX and MaxPosY.
                if (preIndex > -1 && suffIndex > -1)
                {
                    if (commaIndex > 0)
                    {
                        sb.Append(message.Substring(0, preIndex));
                    }
                    string msg = message.Substring(preIndex, (suffIndex - preIndex + 1));
                    sb.Append("[url=MapPos:" + msg + "][u]");
                    sb.Append(msg);
                    sb.Append("[/u][/url]");
                    // Scanning resumes after the matched Y digits.
                    message = message.Substring(suffIndex + 1);
                }
                else
                {
                    // No coordinate here: copy through the comma and continue after it, so each
                    // pass consumes a comma and the loop ends.
                    sb.Append(message.Substring(0, commaIndex + 1));
                    message = message.Substring(commaIndex + 1);
                }
            }
            else
            {
                sb.Append(message);
                break;
            }
        }
        return sb.ToString();
    }

    private static void GetMapPosIndex(string data, int index, int direction, out int pIndex)
    {
        // pIndex stays -1 unless at least one digit next to the comma parses.
        pIndex = -1;
        int nowIndex, temp, maxPos;
        int length = data.Length;
        // Right of the comma is Y and left is X; each candidate must lie between 0 and that
        // maximum, inclusive.
        maxPos = direction == 1 ? MapUtils.MaxPosY
                                : MapUtils.MaxPosX;
        string posStr = string.Empty;
        // Extends up to three characters away from the comma; pIndex keeps the farthest position
        // whose span still parses, and the scan stops at the first failure or at the string's
        // edge.
        for (int i = 1; i <= 3; i++)
        {
            nowIndex = index + i * direction;
            if (nowIndex >= 0 && nowIndex < length)
            {
                string tempStr = direction == 1 ? data.Substring(index + 1, i) : data.Substring(nowIndex, i);
                if (int.TryParse(tempStr, out temp) && temp >= 0 && temp <= maxPos)
                {
                    pIndex = nowIndex;
                    if (direction == 1 && tempStr == "0")
                    {
                        // 不捕获纯"坐标,0"的数字
                        break;
                    }
                    else
                    {
                        posStr = tempStr;
                    }
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
        if (direction == -1 && posStr != string.Empty)
        {
            // Leading zeros are dropped from the X side by moving pIndex right, keeping at least
            // one digit; e.g. "012,5" starts the span at "12".
            while (posStr.Length > 1)
            {
                if (posStr.StartsWith("0"))
                {
                    posStr = posStr.Substring(1, posStr.Length - 1);
                    pIndex += 1;
                }
                else
                {
                    break;
                }
            }
        }
    }

    public static void SetExpeditionParticlePos(ParticleEntity entity, float yMin, float yMax)
    {
        // Does nothing unless the entity has an object carrying an ExpeditionParticle.
        if (entity.obj != null)
        {
            ExpeditionParticle particle = entity.obj.GetComponent<ExpeditionParticle>();
            if (particle != null)
            {
                particle.SetWorldSide(yMin, yMax);
            }
        }
    }

    public static void SetUITexture(UITexture texture, string package, string textureName)
    {
        if (texture != null)
        {
            texture.enabled = false;
            texture.mainTexture = LuaUtils.GetABResource(package, textureName) as Texture;
            texture.enabled = true;
        }
    }

    public static void AgeUpTip(string info, bool isEffect, int posY, TipCallBack callBack)
    {
        // The trailing true selects AgeUpTipView's first layout, the one that applies posY.
        UIManager.Instance.Show("AgeUpTipView", info, isEffect, posY, callBack, true);
    }

    public static void PlayUITween(Transform transform, bool forward)
    {
        UIPlayTween tween = transform.GetComponent<UIPlayTween>();
        // Silent no-op when the transform has no UIPlayTween.
        if (tween != null)
        {
            tween.Play(forward);
        }
    }

    public static void SetRenderQueue(GameObject gameObject, int queue)
    {
        // Only RenderQueue components on this object itself are updated, not those on its
        // children.
        RenderQueue[] fxs = gameObject.GetComponents<RenderQueue>();
        for (int i = 0; i < fxs.Length; i++)
        {
            fxs[i].renderQueue = queue;
            fxs[i].SetRenderQueue();
        }
    }

    public static int GetRenderQueue(GameObject go)
    {
        // Uses the first UIWidget found on the object or its children; returns -1 when there is
        // none or it has no draw call.
        UIWidget widget = go.GetComponentInChildren<UIWidget>();
        if (widget != null && widget.drawCall != null)
        {
            return widget.drawCall.renderQueue;
        }
        return -1;
    }

    public static void SetRenderQueueByUIWidget(GameObject gameObject, GameObject followingObj, int relativeQueue)
    {
        UIWidget widget = followingObj.GetComponent<UIWidget>();
        // A missing widget is only logged; the components below are updated regardless.
        if (widget == null)
        {
            GameUtils.LogError("Can not find UIWideget!");
        }
        RenderQueueByUIWidget[] fxs = gameObject.GetComponents<RenderQueueByUIWidget>();
        for (int i = 0; i < fxs.Length; i++)
        {
            fxs[i].followingWidget = widget;
            fxs[i].relativeRenderQueue = relativeQueue;
            fxs[i].SetRenderQueue();
        }
    }
}
