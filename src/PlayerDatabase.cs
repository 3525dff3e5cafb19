/*
 * Holds the local player's state: the Player profile filled from PlayerDTO, property values,
 * protection end times, per-type counters and lookups into config tables. Init loads the tables
 * and has to run before the config getters; GetParameter alone tolerates an unloaded table.
 * Property values live in two dictionaries: SetPropertys writes real values and first drops any
 * client-side override for each type, SetFakeProperty installs an override, and GetPropertyValue
 * prefers the override. Property changes update PropertyLabelManager and broadcast ChangeProperty,
 * with FightPowerChange and HeroExpChange added for those types. Level and levelRewarded drive the
 * upgrade popup in CheckUpgradeTip.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;
using System;

public class PlayerDatabase
    {
        /// <summary>
        /// Config tables stay null until Init assigns them.
        /// </summary>
        private Dictionary<string, ParameterConfig> parameterDic = null;
        private Dictionary<int, PropertyConfig> propertyDic = null;
        private Dictionary<int, AgeUnlockConfig> ageDic = null;
        private Dictionary<int, AgeConfig> chapterDic = null;
        private Dictionary<int, ChapterConfig> chapterNewDic = null;

        public ulong sessionId;
        /// <summary>
        /// One Player instance is kept for the whole object and mutated in place; the Player
        /// property hands out that same instance.
        /// </summary>
        Player player;
        private Dictionary<int, PlayerExpConfig> playerExpCfgs;
        /// <summary>
        /// End times in DatabaseManager.SysTime units; IsProtect reads the born and attack values,
        /// not the spy value.
        /// </summary>
        public int bornProtectEndTime = 0;
        public int atkProtectEndTime = 0;
        public int spyProtectEndTime = 0;
        public string deviceId = string.Empty;
        public int vipTIme;
        private Dictionary<eProperty, long> playerPropertyDic;
        /// <summary>
        /// 为客户端虚化主城资源使用
        /// </summary>
        private Dictionary<eProperty, long> fakePlayerPropertyDic;

        /// <summary>
        /// 是否显示升级弹窗
        /// </summary>
        public bool isShowUpgradTip = false;
        /// <summary>
        /// 玩家的参数信息
        /// </summary>
        private Dictionary<int, slg.protocol.PlayerCount> playerCountDic;
        
        public PlayerDatabase() {
            player = new Player();            
            //fake player property
            playerPropertyDic = new Dictionary<eProperty, long>();
            fakePlayerPropertyDic = new Dictionary<eProperty, long>();
            playerCountDic = new Dictionary<int, slg.protocol.PlayerCount>();
        }

        /// <summary>
        /// Each call replaces the references with whatever ConfigManager returns at that moment.
        /// </summary>
        public void Init() {
            parameterDic = ConfigManager.Instance.GetConfig<string, ParameterConfig>();
            propertyDic = ConfigManager.Instance.GetConfig<int, PropertyConfig>();
            ageDic = ConfigManager.Instance.GetConfig<int, AgeUnlockConfig>();
            chapterDic = ConfigManager.Instance.GetConfig<int, AgeConfig>();
            chapterNewDic = ConfigManager.Instance.GetConfig<int, ChapterConfig>();
            playerExpCfgs = ConfigManager.Instance.GetConfig<int, PlayerExpConfig>();
        }

        public string GetParameter(string id) {
            // Falls back to the id itself both before Init and for unknown keys, so callers get
            // the key back as the value.
            if(parameterDic==null) {
                return id;
            }
            ParameterConfig cfg;
            if(parameterDic.TryGetValue(id, out cfg)){
                return cfg.value;
            }
            return id;
        }
        
        public string GetPropertyName(int propertyId) {
            PropertyConfig cfg;
            // Needs Init, since propertyDic is null before it; an id with no config falls back to
            // the number as text.
            if (propertyDic.TryGetValue(propertyId, out cfg)) {
                return LanguageManager.Instance.GetLanguage(cfg.name);
            }
            return propertyId.ToString();
        }

        public string GetPropertyIcon(int propertyId) {
            PropertyConfig cfg;
            if (propertyDic.TryGetValue(propertyId, out cfg)) {
                return cfg.icon;
            }
            return string.Empty;
        }

        public long GetPropertyMaxStorageNum(int propertyId) {
            PropertyConfig cfg;
            if (propertyDic.TryGetValue(propertyId, out cfg)) {
                return cfg.storageMax;
            }
            // Without a config entry this fixed large number is returned in place of storageMax.
            return 9999999999999999;
        }

        /// <summary>
        /// Builds a standalone DTO; no stored state is touched.
        /// </summary>
        public slg.protocol.PropertyDTO CreateItem(int type, long value) {
            slg.protocol.PropertyDTO items = new slg.protocol.PropertyDTO();
            items.type = type;
            items.value = value;
            return items;
        }

        public string GetAgeName(int age) {
            AgeUnlockConfig cfg;
            if (ageDic.TryGetValue(age, out cfg)) {
               return cfg.name;
            }
            return string.Empty;
        }

        public string GetAgeDesc(int age) {
            AgeUnlockConfig cfg;
            if (ageDic.TryGetValue(age, out cfg)) {
                return cfg.desc;
            } 
            return string.Empty;
        }

        public AgeConfig GetChapterConfig(int chapter) {
            AgeConfig cfg;
            if(chapterDic.TryGetValue(chapter, out cfg)) {
                return cfg;
            }
            return null;
        }

        public ChapterConfig GetChapterNewConfig(int chapter) {
            ChapterConfig cfg;
            if (chapterNewDic.TryGetValue(chapter, out cfg)) {
                return cfg;
            }
            return null;
        }
        
        public void SetPlayer(slg.protocol.PlayerDTO data) {
            // Profile fields are copied in place, then the DTO's property list is applied as
            // absolute values (increment false).
            player.pid = (long)data.playerId;
            player.nickName = data.name;
            player.level = data.level;
            player.posX = data.mapGridPosition.x;
            player.posY = data.mapGridPosition.y;
            player.HasChangedName = data.hasChangedName;
            player.icon = data.icon;
            player.image = data.image;
            player.nextIconTime = data.nextIconTime;
            player.createAccountVersion = data.clientVersion;
            player.levelRewarded = data.levelRewarded;
            SetPropertys(data.properties, false);
        }

        public Player Player {
            get {
                return player;
            }
        }
        
        /// <summary>
        /// 设置玩家的虚拟属性
        /// </summary>
        /// <param name="propertyType"></param>
        /// <param name="value"></param>
        public void SetFakeProperty(eProperty propertyType, long value) {            
            // Overwrites any earlier override for the type, then refreshes its label and
            // broadcasts, FightPower and HeroExp also sending their own messages.
            fakePlayerPropertyDic[propertyType] = value;
            PropertyLabelManager.Instance.Update(propertyType);
            Message.Instance.Send(MsgCMD.ChangeProperty);

            if (propertyType == eProperty.FightPower) {
                Message.Instance.Send(MsgCMD.FightPowerChange);
            }
            if (propertyType == eProperty.HeroExp) {
                Message.Instance.Send(MsgCMD.HeroExpChange);
            }
        }

        /// <summary>
        /// 清除玩家的虚拟属性，变为真实属性
        /// </summary>
        /// <param name="propertyType"></param>
        public void ClearFakeProperty(eProperty propertyType)
        {            
            // With no override present nothing is removed and no message goes out.
            if (fakePlayerPropertyDic.ContainsKey(propertyType))
            {
                fakePlayerPropertyDic.Remove(propertyType);
                PropertyLabelManager.Instance.Update(propertyType);
                Message.Instance.Send(MsgCMD.ChangeProperty);

                if (propertyType == eProperty.FightPower)
                {
                    Message.Instance.Send(MsgCMD.FightPowerChange);
                }
                if (propertyType == eProperty.HeroExp)
                {
                    Message.Instance.Send(MsgCMD.HeroExpChange);
                }
            }
        }

        /// <summary>
        /// 设置玩家的属性
        /// </summary>
        /// <param name="data"></param>
        ///<param name="increment">是否是增量，否则则为绝对值</param>
        public void SetPropertys(List<slg.protocol.PropertyDTO> data,bool increment) {
             // A null list is ignored and sends nothing. For each item the override is cleared
             // first, which may itself broadcast, and the previous real value is read as 0 when
             // absent.
             if (data != null) {
                 slg.protocol.PropertyDTO item;
                 eProperty type;
                 long v;
                 bool powerPush = false;
                 bool heroExpPush = false;
                 for (int i=0, max=data.Count; i<max; ++i) {
                     item = data[i];
                     type = (eProperty)item.type;
                     //调用真实数据时，清除虚拟的属性
                     ClearFakeProperty(type);
                     
                     if(!playerPropertyDic.TryGetValue(type, out v)) {
                         v = 0;
                     }

                     // Type 1000307 is written under eProperty.FightPower as an absolute value
                     // even when increment is true; powerPush is assigned, not combined, so the
                     // last such item in the list decides it.
                     if (item.type == 1000307) {
                         
                         //战力首次大于1万时上报统计
                         if (increment && item.value >= 10000 && v < 10000) {
                             bool if10000 = IsRechAchievmentPower();
                             if (!if10000)
                             {
                                 if (Global.isUseSdk)
                                 {
                                     object[] pfs = { "soilder_power_10000" };
                                     PlatformManager.platfrom.TrackCoustomEvent(pfs);
                                 }
                             }
                         }

                         powerPush = v != item.value;
                         playerPropertyDic[eProperty.FightPower] = item.value;
                         PropertyLabelManager.Instance.Update(type);
                     }
                     else {
                         // heroExpPush compares the incoming item value with the previous stored
                         // value, before increment is applied, and the last such item decides it.
                         if(item.type == 1000310) {
                             heroExpPush = v != item.value;
                         }
                         // Increment adds: stored 50 and item 20 give 70; otherwise the item value
                         // replaces it, giving 20.
                         if (increment) {
                             v += item.value;
                         } else {
                             v = item.value;
                         }
                         playerPropertyDic[type] = v;
                         PropertyLabelManager.Instance.Update(type);
                     }
                 }
                 // ChangeProperty goes out once per call after all items, followed by the specific
                 // messages when flagged.
                 Message.Instance.Send(MsgCMD.ChangeProperty);

                 if (powerPush) {
                     Message.Instance.Send(MsgCMD.FightPowerChange);
                 }
                 if (heroExpPush) {
                     Message.Instance.Send(MsgCMD.HeroExpChange);
                 }
            }
        }

        public long GetPropertyValue(eProperty type) {            
            //优先从虚拟属性中取数据
            if (fakePlayerPropertyDic.ContainsKey(type))
            {
                return fakePlayerPropertyDic[type];
            }

            //其次是真实属性
            if (playerPropertyDic.ContainsKey(type))
            {
                return playerPropertyDic[type];
            }
            
            return 0;
        }

        public bool CheckUpgradeTip() {
            //check upgrade
            if (player.level != player.levelRewarded) {
                isShowUpgradTip = true;
            }
            // Showing also needs no active guide, a castle level matching the current age, and
            // MainView or PackageView open; otherwise the method returns false and the flag waits
            // for a later call.
            if (isShowUpgradTip && !GuideManager.Instance.IsGuide && DatabaseManager.BuildingDatabase.IsCastleLevelCorrespondingAgeLevel(AgeChangeShare.currentAge) )
            {
                if (UIManager.Instance.IsShow("MainView") || UIManager.Instance.IsShow("PackageView"))
                {
                     // Reset before showing, so a pending popup is shown once; the view receives
                     // the level after the last rewarded one.
                     isShowUpgradTip = false;
                    //暂时用lua做界面
                    UIManager.Instance.ShowLua("PlayerUpgradeView", UILayer.Tip, false, new object[] {player.levelRewarded + 1 });
                    return true;
                }
            }
            return false;
        }

        public void SetLevel(int level) {
            // A level change broadcasts, re-checks the popup, then calls into Lua.
            player.level = level;
            Message.Instance.Send(MsgCMD.ChangeProperty);
            CheckUpgradeTip();
            LuaUtils.CallFunction("LuaHelper", "SetTalentTrackPoint");
        }

        public void SetIcon(string newIcon,long nexIconTime) {
            player.icon = newIcon;
            player.nextIconTime = nexIconTime;
            HeadIconManager.Instance.SetMyIcon(true, null);
        }

        public int GetVipLevel()
        {
            // Returns 0 when Lua returns nothing; otherwise the first return value is converted to
            // int.
            object[] o = LuaUtils.CallFunction("LuaHelper", "GetVipLevel");
            if (o != null && o.Length > 0)
            {
                return Convert.ToInt32(o[0]);

            }
            return 0;

        }

        public bool IsRechAchievmentPower()
        {
            // Only the first Lua return value is read, converted to bool.
            object[] o = LuaUtils.CallFunction("LuaHelper", "IsCompleteAchivement", 1080015, 1);
            return System.Convert.ToBoolean(o[0]);
        }

        public void SetImage(int newImage) {
            player.image = newImage;
        }

        public void SetProtect(slg.protocol.PlayerProtectPush res) {            
            // All three end times are replaced together, then the quick shop is told to refresh.
            bornProtectEndTime = res.bornProtectEndTime;
            atkProtectEndTime = res.atkProtectEndTime;
            spyProtectEndTime = res.spyProtectEndTime;
            Message.Instance.Send(MsgCMD.RefreshQuickShop);
        }

        public bool IsProtect() {
           // Protected while born or attack protection ends after the current SysTime; an end time
           // equal to now counts as expired.
           int sysTime = DatabaseManager.SysTime;
           return bornProtectEndTime > sysTime || atkProtectEndTime > sysTime;
        }

        public PlayerExpConfig GetPlayerExpConfig(int level) {
            PlayerExpConfig cfg;
            // Null for a level without a config entry.
            playerExpCfgs.TryGetValue(level, out cfg);
            return cfg;
        }

        public PlayerExpConfig GetCurrentPlayerExpCfg() {
            return GetPlayerExpConfig(player.level);
        }


        public void CheckSceneMusic() {
            // 主城
            if (Global.sceneFSM.State == SceneState.Castle)
            {
                // 设置背景音乐
                SoundManager.Instance.PlayMusic(102);
                SoundManager.Instance.PlayOtherMusic(105);
            } 
            // 野外
            else if (Global.sceneFSM.State == SceneState.Map)
            {
                // 设置背景音乐
                SoundManager.Instance.PlayMusic(103);
               
            }
            // 王国
            else if (Global.sceneFSM.State == SceneState.Battle)
            {
                // 设置背景音乐
                SoundManager.Instance.PlayMusic(104);
            }
        }
        
        public bool IsJoinAlliance() {
            return player.allianceId > 0;
        }

        public bool IsSameAlliance(long allianceId) {
            // Ids of 0 or below never match, so two players without an alliance are not treated as
            // allied.
            return allianceId>0 && player.allianceId == allianceId;
        }

        public bool IsMyOrAlliancePlayer(long playerId, long allianceId) {
            // True for the local player's own id or for any player of the same alliance.
            return player.pid == playerId || DatabaseManager.PlayerDatabase.IsSameAlliance(allianceId);
        }

        public slg.protocol.PlayerCount GetPlayerCount(int type) {
            slg.protocol.PlayerCount playerCount;
            // Null for a type never received.
            playerCountDic.TryGetValue(type, out playerCount);
            return playerCount;
        }

        [LuaInterface.NoToLua]
        public void SetPlayerCount(List<slg.protocol.PlayerCount> playerCountList) {
            slg.protocol.PlayerCount playerCount;
            // Each counter replaces the stored one of its type. Types 15, 16 and 17 also set
            // BuildingTipDatabase flags: the open flag turns true and the tip flag is true while
            // point is below defCount plus addCount, e.g. point 2, defCount 3, addCount 1 gives 2
            // < 4, true. Types 10 and 12 trigger a message and a Lua refresh; other types are only
            // stored.
            int max = playerCountList.Count;
            for (int i = 0; i < max; i++) {
                playerCount = playerCountList[i];
                playerCountDic[playerCount.type] = playerCount;
                //---------------悬赏排行榜-------------------
                if (playerCount.type == 15)
                {
                    DatabaseManager.BuildingTipDatabase.isRingFightOpen = true;
                    if (playerCount.point < (playerCount.defCount + playerCount.addCount))
                    {
                        DatabaseManager.BuildingTipDatabase.isLocalRingFight = true;
                        
                    }
                    else
                    {
                        DatabaseManager.BuildingTipDatabase.isLocalRingFight = false;
                    }

                }
                else if (playerCount.type == 16)
                {
                    DatabaseManager.BuildingTipDatabase.isRingFightOpen = true;
                    if (playerCount.point < (playerCount.defCount + playerCount.addCount))
                    {
                        DatabaseManager.BuildingTipDatabase.isCrossRingFight = true;
                    }
                    else
                    {
                        DatabaseManager.BuildingTipDatabase.isCrossRingFight = false;
                    }
                }
                //---------------排行榜-------------------
                else if (playerCount.type == 17)
                {
                    DatabaseManager.BuildingTipDatabase.isRankFightOpen = true;
                    //改为已领取和可领取次数相对比
                    if (playerCount.point < (playerCount.defCount + playerCount.addCount))
                    {
                        DatabaseManager.BuildingTipDatabase.isRankFight = true;
                    }
                    else
                    {
                        DatabaseManager.BuildingTipDatabase.isRankFight = false;
                    }
                }
                //警示区系统
                else if (playerCount.type == 10)
                {
                    Message.Instance.Send(MsgCMD.BuyAttackMonsterNum);
                }
                else if (playerCount.type == 12)
                {
                    LuaUtils.CallFunction("LuaHelper", "RefreshHeroRecruitData");
                }
            }
        }

        public void PlayerTakeLevelRewardResponse(slg.protocol.PlayerTakeLevelRewardResponse res) {
            // The popup check runs again, so a remaining gap between level and levelRewarded can
            // bring up the next popup.
            player.levelRewarded = res.level;
            CheckUpgradeTip();
        }

        /// <summary>
        /// 是否被流放了
        /// </summary>
        /// <returns></returns>
        public bool IsExile() {
            // A negative coordinate on either axis marks exile.
            return player.posX < 0 || player.posY < 0;
        }

        public void Clear() {
            // Resets the popup flag, session id, real properties and counters; the Player object,
            // protection times and fake overrides are kept.
            isShowUpgradTip = false;
            sessionId = 0;
            playerPropertyDic.Clear();
            playerCountDic.Clear();
        }
    }
