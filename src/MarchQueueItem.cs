/*
 * Builds and maintains one row of the march queue list. SetData takes a pooled row object the
 * first time, caches its child widgets, then sets label text, icon and button visibility from the
 * march's type and state, or shows a free-slot row when a positive free count is passed. SetTime
 * refreshes the countdown, once at the end of SetData and then once per tick from the owning view.
 * Clear returns the row to the pool and drops the march, so SetTime and the click handlers do
 * nothing until SetData runs again.
 */
using UnityEngine;
using slg.protocol;

public class MarchQueueItem
{
    /// <summary>
    /// Grid the row was added to; kept so Clear can detach the row from that same grid.
    /// </summary>
    private UIGrid queueGrid;
    /// <summary>
    /// Pooled row instance. Null before the first SetData and after Clear, and in both cases
    /// SetData fetches and wires a fresh one.
    /// </summary>
    private GameObject itemObj;
    private UISprite iconSp;
    private UILabel targetLab;
    private UILabel timeLab;
    private UILabel freeQueueInfo;

    private GameObject speedUpBtnGo;
    private UILabel btnLab;

    /// <summary>
    /// March shown by the row. It is null for the free-slot row and after Clear, which makes
    /// SetTime, OnMapPos and OnClick return without doing anything.
    /// </summary>
    private MarchData marchData;

    public MarchQueueItem()
    {
        
    }

    /// <summary>
    /// A positive showFreeQueueNum renders a free-slot row and returns before marchData is read, so
    /// marchData may be null then. Otherwise branches are tested in order and the first match wins:
    /// resource and market types come before the standby checks, and the standby building, city and
    /// small-city checks come before mass, join and reinforce.
    /// </summary>
    public void SetData(MarchData marchData, UIGrid queueGrid, int showFreeQueueNum = 0)
    {
        this.marchData = marchData;
        this.queueGrid = queueGrid;

        // Factor applied to every icon's base size, truncated to int; e.g. 52 * scale is 40.44,
        // stored as 40, and 62 gives 48.
        var scale = 0.7777778f;

        // Child lookups and click handlers are set up only once per pooled instance; later calls
        // reuse the cached references.
        if (itemObj == null)
        {
            itemObj = PoolManager.Instance.GetAtPool("View", "MarchQueueItem", queueGrid.transform);
            Transform tf = itemObj.transform;
            iconSp = tf.Find("Icon").GetComponent<UISprite>();
            timeLab = tf.Find("Time").GetComponent<UILabel>();
            targetLab = tf.Find("Target").GetComponent<UILabel>();
            freeQueueInfo = tf.Find("FreeQueueInfo").GetComponent<UILabel>();

            Transform btnTf = tf.Find("SpeedUp");
            speedUpBtnGo = btnTf.gameObject;
            btnLab = btnTf.Find("Label").GetComponent<UILabel>();

            UIEventListener.Get(itemObj).onClick = OnMapPos;
            UIEventListener.Get(btnTf.gameObject).onClick = OnClick;

            queueGrid.AddChild(itemObj.transform);
        }
        // Reset on every call so a reused row shows the button only when the chosen branch turns
        // it on again.
        speedUpBtnGo.SetActive(false);

        if (showFreeQueueNum > 0)
        {
            //set free queue num not refresh.
            targetLab.gameObject.SetActive(false);
            timeLab.gameObject.SetActive(false);

            freeQueueInfo.gameObject.SetActive(true);
            // The localized format gets the free count as {0}; e.g. a limit of 4 with 2 counted
            // marches shows 2.
            freeQueueInfo.text = string.Format(LanguageManager.Instance.GetLanguage("MapMarchFreeQueueNum"), showFreeQueueNum);

            iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
            iconSp.spriteName = "flag_free";
            iconSp.width = (int)(52 * scale);
            iconSp.height = (int)(62 * scale);
            // The early return also skips SetTime, so no countdown is written for this row.
            return;
        }
        // Turned back on because a reused row may have hidden them in the free-slot branch.
        targetLab.gameObject.SetActive(true);
        timeLab.gameObject.SetActive(true);

        freeQueueInfo.gameObject.SetActive(false);

        Player player = DatabaseManager.PlayerDatabase.Player;
        // Resource marches split by state into forward, backward, and any other state, which is
        // handled as gathering.
        if (marchData.type == MarchType.MARCH_RESOURCE)
        {
            if (marchData.state == MarchState.MARCH_STATE_FORWARD)
            {
                targetLab.text = string.Format(LanguageManager.Instance.GetLanguage("MapBattleQueueTarget"), marchData.endX, marchData.endY);
                btnLab.text = LanguageManager.Instance.GetLanguage("SpeedUp");
                speedUpBtnGo.SetActive(true);
                iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
                iconSp.spriteName = "flag_small";
                iconSp.width = (int)(52 * scale);
                iconSp.height = (int)(62 * scale);
            }
            else if (marchData.state == MarchState.MARCH_STATE_BACKWARD)
            {
                // A returning march shows fixed text instead of coordinates and the 80 by 80 back
                // icon, 62 by 62 after scaling.
                targetLab.text = LanguageManager.Instance.GetLanguage("MapOperateCollectBack");
                btnLab.text = LanguageManager.Instance.GetLanguage("SpeedUp");
                speedUpBtnGo.SetActive(true);
                iconSp.atlas = ResourceManager.Instance.GetAtlas("Main0", "Main0");
                iconSp.spriteName = "icon_back";
                iconSp.width= (int)(80 * scale);
                iconSp.height = (int)(80 * scale);
            }
            else
            {
                // A gathering resource march: the button reads as recall and is shown.
                targetLab.text = LanguageManager.Instance.GetLanguage("MapBattleQueueCollecting");
                btnLab.text = LanguageManager.Instance.GetLanguage("MapOperateCollectBack");
                speedUpBtnGo.SetActive(true);

                // Resource grid types get a sprite per resource; any other gathering target gets
                // one fixed building sprite.
                if (marchData.gatherMapType == MapGridType.MAP_GRID_TYPE_RESOURCE ||
                    marchData.gatherMapType == MapGridType.MAP_GRID_TYPE_IMPERIAL_RESOURCE)
                {
                    iconSp.atlas = ResourceManager.Instance.GetAtlas("Army", "Army");
                    // Matched exactly on gatherResType. An unmatched value logs an error and keeps
                    // the previous sprite name, while the atlas and size are still set.
                    if (marchData.gatherResType == 1000301)
                    {
                        iconSp.spriteName = "ico_minju";
                    }
                    else if (marchData.gatherResType == 1000302)
                    {
                        iconSp.spriteName = "ico_famuchang";
                    }
                    else if (marchData.gatherResType == 1000303)
                    {
                        iconSp.spriteName = "ico_caishichang";
                    }
                    else if (marchData.gatherResType == 1000304)
                    {
                        iconSp.spriteName = "ico_tiekuangchang";
                    }
                    else if (marchData.gatherResType == 1000300)
                    {
                        iconSp.spriteName = "ico_zuanshikuang";
                    }
                    else 
                    {
                        GameUtils.LogError("Wrong resource type!");
                    }

                    iconSp.width = (int)(82 * scale);
                    iconSp.height = (int)(82 * scale);
                }
                else
                {
                     iconSp.atlas = ResourceManager.Instance.GetAtlas("Building", "BuildingAtlas");
                     iconSp.spriteName = "icon_Map_alliancefarm_lv01";
                     iconSp.width = (int)(75*scale);
                     iconSp.height = (int)(75*scale);
                }
            }
        }
        else if (marchData.type == MarchType.MARCH_MARKET)
        {
            // Market rows read the target position fields, not endX/endY. The button stays hidden
            // by the reset above, and the countdown comes from the market end time in SetTime.
            targetLab.text = string.Format(LanguageManager.Instance.GetLanguage("MapBattleQueueTarget"), marchData.TargetPosX, marchData.TargetPosY);
            btnLab.text = LanguageManager.Instance.GetLanguage("MarketDetail");
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Army", "Army");
            iconSp.spriteName = "ico_trade";
            iconSp.width = (int)(82 * scale);
            iconSp.height = (int)(82 * scale);
        }
        else if (marchData.state == MarchState.MARCH_STATE_STANDBY && marchData.marchBuild != null)
        {
            // Config is found by building type and level. Without it the method returns before
            // setting the icon, the time label or the countdown.
            AllianceBuildingConfig buildConfig = AllianceBuildShare.GetAlliBuildConfig(marchData.marchBuild.buildType, marchData.marchBuild.level);
            if (buildConfig == null)
            {
                GameUtils.LogError("buildConfig is null!");
                return;
            }

            // Codes 100, 200, 300, 500 and 400 map to the keys below; any other code empties the
            // label.
            int state = AllianceBuildShare.GetBuildState(marchData.marchBuild.level, marchData.marchBuild.hpMow, buildConfig.hpMax, marchData.marchBuild.effectLevel, marchData.marchBuild.stationType);
            if (state == 100)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("AllianceConstructioning");
            }
            else if (state == 200)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("Upgrading");
            }
            else if (state == 300)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("AllianceRepairing");
            }
            else if (state == 500)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("Destroying");
            }
            else if (state == 400)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("AllianceStationing");
            }
            else
            {
                targetLab.text = string.Empty;
            }

            timeLab.text = string.Format("X:{0} Y:{1}", marchData.TargetPosX, marchData.TargetPosY);
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Building", "BuildingAtlas");
            iconSp.spriteName = buildConfig.icon;
            iconSp.width = (int)(78*scale);
            iconSp.height = (int)(78*scale);
        }
        else if (marchData.state == MarchState.MARCH_STATE_STANDBY && marchData.marchImperialCity != null)
        {
            // A missing alliance is passed as id 0, so a city with neither owner nor occupier is
            // queried as (0, 0).
            long ownId = marchData.marchImperialCity.ownAlliance != null ? marchData.marchImperialCity.ownAlliance.id : 0;
            long occupyId = marchData.marchImperialCity.occupyAlliance != null ? marchData.marchImperialCity.occupyAlliance.id : 0;
            // Only codes 100 and 200 have text here; every other code empties the label.
            int state = ImperialCityShare.GetBuildState(ownId, occupyId);
            if (state == 100)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("AllianceConstructioning");
            }
            else if (state == 200)
            {
                targetLab.text = LanguageManager.Instance.GetLanguage("Destroying");
            }
            else
            {
                targetLab.text = string.Empty;
            }
            
            timeLab.text = string.Format("X:{0} Y:{1}", marchData.TargetPosX, marchData.TargetPosY);
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Army", "Army");
            iconSp.spriteName = "icon_constantinople";
            iconSp.width = (int)(90 * scale);
            iconSp.height = (int)(90 * scale);
        }
        else if (marchData.state == MarchState.MARCH_STATE_STANDBY && marchData.marchSmallImperialCity != null)
        {
            targetLab.text = LanguageManager.Instance.GetLanguage("AllianceStationing");
            timeLab.text = string.Format("X:{0} Y:{1}", marchData.TargetPosX, marchData.TargetPosY);
            WonderConfig config = DatabaseManager.MapDatabase.GetWonderConfig((int)marchData.marchSmallImperialCity.wonderId);
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Army", "Army");
            iconSp.spriteName = config.bookIcon;
            iconSp.width = (int)(90 * scale);
            iconSp.height = (int)(90 * scale);
        }
        else if (marchData.type == MarchType.MARCH_MASS && marchData.state == 0)
        {
            targetLab.text = LanguageManager.Instance.GetLanguage("MassState1");
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
            iconSp.spriteName = "cir_mass";
            iconSp.width = (int)(66 * scale);
            iconSp.height = (int)(60 * scale);
        }
        else if (marchData.type == MarchType.MARCH_JOIN && marchData.state == 0)
        {
            targetLab.text = LanguageManager.Instance.GetLanguage("MassState1");
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
            iconSp.spriteName = "cir_mass";
            iconSp.width = (int)(66 * scale);
            iconSp.height = (int)(60 * scale);
        }
        else if (marchData.type == MarchType.MARCH_JOIN && marchData.state == MarchState.MARCH_STATE_FOLLOWING)
        {
            targetLab.text = string.Format(LanguageManager.Instance.GetLanguage("MapBattleQueueTarget"), marchData.TargetPosX, marchData.TargetPosY);
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
            iconSp.spriteName = "flag_small";
            iconSp.width = (int)(52 * scale);
            iconSp.height = (int)(62 * scale);
        }
        else if (marchData.type == MarchType.MARCH_REINFORCE && marchData.state == MarchState.MARCH_STATE_STANDBY)
        {
            targetLab.text = LanguageManager.Instance.GetLanguage("ArmyInHelp");
            timeLab.text = string.Format("X:{0} Y:{1}", marchData.TargetPosX, marchData.TargetPosY);
            iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
            iconSp.spriteName = "cir_aid";
            iconSp.width = (int)(70 * scale);
            iconSp.height = (int)(57 * scale);
        }
        else
        {
            targetLab.text = string.Format(LanguageManager.Instance.GetLanguage("MapBattleQueueTarget"), marchData.TargetPosX, marchData.TargetPosY);
            btnLab.text = LanguageManager.Instance.GetLanguage("SpeedUp");
            speedUpBtnGo.SetActive(true);
            if (marchData.state == MarchState.MARCH_STATE_BACKWARD)
            {
                iconSp.atlas = ResourceManager.Instance.GetAtlas("Main0", "Main0");
                iconSp.spriteName = "icon_back";
                iconSp.width = (int)(80 * scale);
                iconSp.height = (int)(80 * scale);
            }
            else
            {
                iconSp.atlas = ResourceManager.Instance.GetAtlas("Main2", "Main2");
                iconSp.spriteName = "flag_small";
                iconSp.width = (int)(52 * scale);
                iconSp.height = (int)(62 * scale);
            }
        }

        SetTime();
    }

    /// <summary>
    /// Recomputes the countdown from the stored march. Rows without a march stop at the null check.
    /// </summary>
    public void SetTime()
    {
        if (marchData != null)
        {
            if (marchData.type == MarchType.MARCH_MARKET)
            {
                double marketTime = MarketShare.endTime - DatabaseManager.SysTimeMS;
                // Remaining time is rounded up and clamped at 0; e.g. 2.3 shows as 3 and -1.5
                // shows as 0.
                int time = Mathf.CeilToInt((float)marketTime);
                time = (time < 0) ? 0 : time;
                timeLab.text = GameUtils.GetTimeHMS(time);

                double totalTime = MarketShare.endTime - MarketShare.startTime;
            }
            else
            {
                // A standby resource march is gathering, so it still counts down to its endTime.
                bool isAttackGather = (marchData.type == MarchType.MARCH_RESOURCE) && (marchData.state == MarchState.MARCH_STATE_STANDBY);
                // Other standby marches are skipped, which keeps the coordinates SetData wrote
                // into the time label.
                if (marchData.state != MarchState.MARCH_STATE_STANDBY || isAttackGather)
                {
                    double marchTime = marchData.endTime - DatabaseManager.SysTimeMS;
                    int time = Mathf.CeilToInt((float)marchTime);
                    time = (time < 0) ? 0 : time;
                    timeLab.text = GameUtils.GetTimeHMS(time);
                }
            }
        }
    }

    /// <summary>
    /// Calling this on an already cleared row only sets the fields to null again.
    /// </summary>
    public void Clear()
    {
        if (itemObj != null)
        {
            // Detached before pooling so the grid stops laying it out. queueGrid is nulled only
            // together with itemObj because this call needs it.
            queueGrid.RemoveChild(itemObj.transform);
            PoolManager.Instance.AddToPool("MarchQueueItem", itemObj);
            queueGrid = null;
            itemObj = null;
        }

        // Widget references are dropped so the next SetData looks them up again on the fresh
        // pooled object.
        marchData = null;
        iconSp = null;
        targetLab = null;
        timeLab = null;
    }

    /// <summary>
    /// Row click: standby marches jump to their end position and may open a detail view, state 0
    /// marches open the mass view, and every other state posts the march on MapArmyPos.
    /// </summary>
    private void OnMapPos(GameObject obj)
    {
        if (marchData != null)
        {
            if (marchData.state == MarchState.MARCH_STATE_STANDBY)
            {
                Message.Instance.Send(MsgCMD.CancelMapOperate);
                
                if (marchData.marchImperialCity != null)
                {
                    // City and building checks run before the reinforce check, so a reinforce
                    // march stationed at either opens that detail view instead of the embassy.
                    JumpManager.Instance.Jump(JumpType.MapPos, marchData.endX, marchData.endY);
                    UIManager.Instance.ShowLua("ImperialCityDetialsView", UILayer.Default, false, marchData.endX, marchData.endY);
                }
                else if (marchData.marchBuild != null)
                {
                    JumpManager.Instance.Jump(JumpType.MapPos, marchData.endX, marchData.endY);
                    UIManager.Instance.ShowLua("AllianceBuildDestailView", UILayer.Default, false, marchData.marchBuild.bid, marchData.endX, marchData.endY);
                }
                else if (marchData.type == MarchType.MARCH_REINFORCE)
                {
                    JumpManager.Instance.Jump(JumpType.MapPos, marchData.endX, marchData.endY);
                    UIManager.Instance.ShowLua("EmbassyView", UILayer.Default, true, marchData.defencer.id);
                }
                else
                {
                    JumpManager.Instance.Jump(JumpType.MapGrid, marchData.endX, marchData.endY);
                }
            }
            else if (marchData.state == 0)
            {
                // A joined march opens the mass view by the mass march's id and type; any other
                // state 0 march passes its own.
                if (marchData.type == MarchType.MARCH_JOIN)
                {
                    UIManager.Instance.ShowLua("MassView", UILayer.Default, false, marchData.massMarchId, marchData.massType);
                }
                else
                {
                    UIManager.Instance.ShowLua("MassView", UILayer.Default, false, marchData.id, (int)marchData.type);
                }
            }
            else
            {
                Message.Instance.Send(MsgCMD.MapArmyPos, marchData);
            }
        }
    }

    /// <summary>
    /// Button click. Standby and state 0 join marches confirm before recalling, and a standby march
    /// matching none of the four checks does nothing. Other state 0 marches open the mass view,
    /// following marches act like a row click, market marches send a trade info request, and the
    /// rest open the speed-up view.
    /// </summary>
    private void OnClick(GameObject obj)
    {
        if (marchData != null)
        {
            Player player = DatabaseManager.PlayerDatabase.Player;

            if (marchData.state == MarchState.MARCH_STATE_STANDBY)
            {
                // All four standby cases show the same confirmation, and its OK runs
                // RecallCallBack.
                if (marchData.type == MarchType.MARCH_RESOURCE)
                {
                    UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"),
                        LanguageManager.Instance.GetLanguage("OK"), RecallCallBack, true);
                }
                else if (marchData.marchBuild != null)
                {
                    UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"),
                        LanguageManager.Instance.GetLanguage("OK"), RecallCallBack, true);
                }
                else if (marchData.marchImperialCity != null)
                {
                    UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"),
                        LanguageManager.Instance.GetLanguage("OK"), RecallCallBack, true);
                }
                else if (marchData.type == MarchType.MARCH_REINFORCE)
                {
                    UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"),
                        LanguageManager.Instance.GetLanguage("OK"), RecallCallBack, true);
                }
            }
            else if (marchData.state == 0)
            {
                if (marchData.type == MarchType.MARCH_JOIN)
                {
                    UIHelper.Dialog(string.Empty, LanguageManager.Instance.GetLanguage("MapBattleQueueCollectBackMsg"),
                    LanguageManager.Instance.GetLanguage("OK"), RecallCallBack, true);
                } 
                else
                {
                    UIManager.Instance.ShowLua("MassView", UILayer.Default, false, marchData.id, (int)marchData.type);
                }
            }
            else if (marchData.state == MarchState.MARCH_STATE_FOLLOWING)
            {
                OnMapPos(obj);
            }
            else if (marchData.type == MarchType.MARCH_MARKET)
            {
                LuaUtils.CallFunction("LuaSender", "TradeInfoRequest");
            }
            else
            {
                UIManager.Instance.Show("MarchSpeedUpView", marchData);
            }
        }
    }

    /// <summary>
    /// Sends the recall for whatever march the row holds when OK is pressed; a row cleared in the
    /// meantime sends nothing.
    /// </summary>
    private void RecallCallBack()
    {
        if (marchData != null)
        {
            Client.Instance.ClientSender.MarchRecallRequest(marchData.id);
        }
    }
}
