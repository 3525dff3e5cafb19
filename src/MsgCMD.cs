/*
 * Defines the shared number and string identifiers the client passes around: message and command
 * numbers, per-player counter types, scene states, music, ducking and sound ids, red-point types,
 * a wait id and window names. It also holds small data records for build queues, inner-city
 * buildings, building timers and castle monsters. Identifiers mean something only by equality with
 * the code that sends or matches them, so a value has to stay fixed once it is in use.
 * BuildQueueData and BuildingData are filled from server data: BuildQueueData.SetQueue copies from
 * a BuildingData, and BuildingData.SetBuilding reads a BuildingDTO. Their status properties then
 * compare stored end times with DatabaseManager.SysTime. BuildingData must have a config before
 * ResNum is read, because the production rate comes from it.
 */
using UnityEngine;
using slg.protocol;
using LuaInterface;

/// <summary>
/// 消息號或者命令號
/// </summary>
public class MsgCMD
{
    /// <summary>
    /// The 1000-range ids cover scene loading, camera switching and app update. Handlers can only
    /// tell messages apart by value, so a new constant needs a number no other MsgCMD constant
    /// already uses.
    /// </summary>
    public const int InitLoad = 1000;               //初始化场景
    public const int LoadComplete = 1001;           //地圖加载完成
    public const int LoadCastleComplete = 1002;     //城堡加载完成
    public const int LoadCastleState = 1003;        //城堡去加载网络数据中。。。。
    public const int CameraChange = 1005;           //摄像机切换
    public const int ChangeSceneAnimation = 1006;   //切换场景动画
    public const int UpdateNotEnough = 1008;        //更新
    public const int UpdateLoadTips = 1009;         //loading时提示信息
    public const int UpdateApp = 1010;              //应用更新
    public const int FullScreenView = 1011;
    public const int BuildingFlyEffect = 1012;      //双击建筑飞钻石
    public const int UseSkillHarvest = 1013;        //使用技能瞬间收取
    public const int UpgradeAge = 1014;             //升级时代战斗显示
    /// <summary>
    /// Per its comment, this message clears cached data and reloads hot-update data, so listeners
    /// should treat it as a full reset and not an incremental refresh.
    /// </summary>
    public const int ReloadHotFix = 1015;           //清理之前缓存数据并且重新加载热更数据

    /// <summary>
    /// 10100 and the 102xx alliance replies are declared inside the 1000-range block, but only the
    /// values count. Where a constant sits in this class has no effect on dispatch.
    /// </summary>
    public const int HospitalChange = 10100;           //医院部队刷新

    public const int AllianceListRes = 10201;          //联盟查询返回

    public const int AllianceCheckNameRes = 10202;          //联盟创建查询返回
    //内城建筑横板框消息

    public const int CancelLookBuild = 2001;        //取消观察建筑
    /// <summary>
    /// The 20xx block, headed by CancelLookBuild just above, holds inner-city interaction messages.
    /// CancelLookBuild and CancelLookGrid pair with NearBuild/CancelNearBuild and
    /// JumpToBuild/JumpToGrid, which split buildings from empty grid cells.
    /// </summary>
    public const int CancelLookGrid = 2002;         //取消观察空地
    public const int NearBuild = 2003;              //临近建筑
    public const int SetBuilding = 2004;            //地图状态建筑（建造，升级中）
    public const int RemoveBuilding = 2005;         //拆除建筑
    public const int JumpToBuild = 2006;            //跳转建筑
    public const int JumpToGrid = 2007;             //跳转空地
    public const int SceneBlur = 2008;              //城堡和大地图生成模糊图片消息
    public const int HarvestRes = 2009;

    public const int ShowBuildOperate = 2010;       //点击按纽显示建筑操作界面
    public const int BuildingUpLv = 2011;
    public const int GridUnlock = 2012;

    public const int CancelNearBuild = 2013;        //取消相邻建筑的操作
    public const int ChangeProperty = 2014;         //英雄属性刷新
    public const int ReConnectLogin = 2015;         //重连login 服务器
    public const int FightPowerChange = 2016;       //战斗力改变
    public const int ExpChange = 2017;              //玩家英雄经验改变

    /// <summary>
    /// The Guide* ids in this block belong to the beginner-guide flow. GuideClientContinued reports
    /// whether that flow should go on.
    /// </summary>
    public const int GuideClickGrid = 2018;
    public const int GuideMoveToHeroPos = 2019;
    public const int GuideMoveToMonster = 2020;
    public const int HeroExpChange = 2021;          //英雄获得经验
    public const int GuideJumpBuildingView = 2022;  //引导跳转建筑界面
    public const int CityRefresh = 2023;            //内城刷新
    public const int GuideClientContinued = 2024;   //引导是否继续完成
    public const int BaseCastleChange = 2025;       //城堡等级改变，刷新资源产量

    // 大地图消息
    public const int MapGrid = 2100;                //空地

    /// <summary>
    /// The 21xx ids are world-map messages, starting with MapGrid at 2100. The three jump ids
    /// choose between a given coordinate, a camera-centre position and an army's position.
    /// </summary>
    public const int MapJumpPos = 2102;             //指定坐标跳转
    public const int MapCenterPos = 2103;           //指定视角中心位置跳转
    public const int MapArmyPos = 2104;             //指定部队坐标跳转

    public const int CancelMapOperate = 2105;       //取消当前的地图格子操作
    public const int MapMoveCity = 2106;            //迁城
    public const int MapOperateGrid = 2107;         //地图操作格子数据
    /// <summary>
    /// The MiniMap* ids 2111–2114 carry minimap data arrays; MiniMapData is the general refresh
    /// among them.
    /// </summary>
    public const int MiniMapAllianceMembers = 2111;     //小地图联盟成员数据数组
    public const int MiniMapTerritoryRange = 2112;      //小地图领土范围数据数组
    public const int MiniMapDistributeRes = 2113;       //小地图初始化资源地

    public const int MiniMapData = 2114;                //小地图的数据刷新
    public const int MapAllianceBuild = 2115;           //获取联盟建筑链接界面

    public const int MapTerritoryRange = 2116;

    public const int MapOperateGridChange = 2117;       //操作格子的范围改变

    public const int MapAddAttackEffect = 2118;         //地图上轰炸特效的位置和范围
    public const int MapRemoveAttackEffect = 2119;      //地图移出轰炸特效
    /// <summary>
    /// 2120–2122 form an enter / set-position / leave sequence for the alliance building view. Per
    /// the comments, the position is only set once the view has finished initialising.
    /// </summary>
    public const int MapOperateEnterAllianceBuildView = 2120;   //联盟界面INIT结束，请求建筑数据
    public const int MapOperateSetPosForAlliBuildView = 2121;   //当联盟界面已经初始化好，设置当前建筑的GRIDID
    public const int MapOperateLeaveAlliBuildView = 2122;

    public const int SearchSelectGrid = 2123;           //查找地图所选中的格子
    public const int GuideEnemyAttack = 2124;           //新手引导敌方进攻
    public const int EndGuideEnemyAttack = 2125;        //新手引导敌方进攻结束
    public const int GuideDialogCharQuitStart = 2126;   //引导流程进行引导开始的剧情人物退出
    public const int BossPutDown = 2127;
    public const int MapRemoveTerritory = 2128;         //刷新某个格子的领土数据
    public const int AllianceTerritoryRefresh = 2129;   //联盟领土刷新

    //可移动部队的消息

    public const int MarchArmyChange = 2201;            //部队数据修改或添加
    /// <summary>
    /// The 22xx ids deal with moving armies on the map. Per its comment, MarchSpeedUp is reserved
    /// and not yet checked.
    /// </summary>
    public const int MarchSpeedUp = 2202;               //部队加速（预留，暂时没判断用）
    public const int MarchRecall = 2203;                //部队撤回
    public const int MarchQueue = 2205;

    public const int SystemInfo = 2207;
    public const int SystemInfoRecvReward = 2208;

    public const int HospitalInfo = 2209;


    //聊天消息
    public const int ChatAddData = 2300;                //增加聊天信息
    public const int ChatClearInput = 2301;             //清空输入框
    public const int ChatRollCall = 2302;               //集结

    public const int ChatArmyHelp = 2303;               //军队支援

    /// <summary>
    /// The three Market* ids share the 2310 sub-range with the chat ids just above, but the values
    /// differ.
    /// </summary>
    public const int MarketData = 2310;                 //市场数据获取
    public const int MarketSelectCity = 2311;           //市场选择城市
    public const int MarketBusinessManData = 2312;      //市场刷新商队                                                                  

    //战报的玩家信息
    public const int WarReportProfileChange = 2320;     //战报玩家信息改变

    public const int JumpLockGrid = 2321;               //某个地物定位并显示框

    /// <summary>
    /// From here the ids use the 9000 range for task, item, queue, server and guide events. The
    /// gaps between values are part of the scheme, so do not renumber to close them.
    /// </summary>
    public const int DrawDailyTask = 9000;              //更新任务信息
    public const int RefreshLevelUpView = 9001;

    public const int ClaimeAchievementTask = 9002;
    public const int CostResTip = 9004;                 //消耗资源不足
    /// <summary>
    /// The values here are not in declaration order: CostResTip 9004 is declared before CostItemTip
    /// 9003. Look ids up by name, never by their position in the list.
    /// </summary>
    public const int CostItemTip = 9003;                 //消耗道具不足

    public const int SpeedUpTip = 9005;                 //鄢小钻石加速提示

    public const int ResTitleShow = 9006;
    public const int TrackPointChange = 9008;

    public const int AlliInvite = 9012;                 //加入联盟邀请

    public const int DisposeItem = 9016;

    public const int RefreshPropAccView = 9020;         //刷新道具
    public const int GainItems = 9022;                  //得到道具
    public const int UseItem = 9023;
    public const int ClaimeMainTask = 9024;

    public const int HideIdlePao = 9032;
    public const int ShowIdlePao = 9033;

    public const int TroopDetailsRes = 9035;

    public const int ReceiveRevenue = 9037;                 //收取税收

    public const int StartBuildChangePos = 9038;
    public const int EndBuildChangePos = 9039;
    public const int BuildChangeSelect = 9040;              //切换选中建筑
    public const int CancelSelectGrid = 9041;               //取消选择
    public const int BuildChangePosComplete = 9042;

    public const int AttackMonster = 9043;                  //打怪
    public const int AttackMonsterComplete = 9044;          //打完怪
    public const int BuyAttackMonsterNum = 9045;            //购买打怪次数
    public const int AddDieMonster = 9046;                  //增加死亡怪物
    public const int RemoveDieMonster = 9047;               //消除死亡怪物
    public const int BuyGuildShopComplete = 9048;           //购买联盟商城物品成功
    public const int DrawContinueSignIn = 9049;             //签到成功
    public const int OpenContinueSignInView = 9050;         //打开签到界面
    public const int AlliBuildDesChange = 9051;             //联盟建筑描述界面改变状态
    public const int AlliBuildDesArmyRecall = 9052;         //撤回
    public const int AlliBuildChangeState = 9053;           //改变建造界面的显示状态
    public const int ReqAllianceBuildInfo = 9055;           //请求联盟建筑信息
    public const int RefreshTrainInfo = 9056;               //刷新训练士兵的界面
    public const int CheckTaskSkipMapRes = 9059;            //根据任务跳转地图资源点
    public const int ChangeSceneViewClose = 9060;           //关闭切换场景界面
    public const int OtherThaneInitData = 9061;             //加载玩家相关
    public const int ConnectMapServer = 9062;               //连接大地图的服务器成功
    public const int UpdateBuildQueue = 9063;               //更新建筑队列
    public const int BuildQueueSkip = 9064;                 //刷新建筑队列
    public const int SuggestUpdate = 9065;                  //建议更新当前版本
    public const int SetCastleArmyIdle = 9066;              //设置城堡内士兵待机
    public const int SetCastleArmy = 9067;                  //设置城堡内士兵状态
    public const int AddCastleMonster = 9068;               //添加野怪
    public const int DeleteCastleMonster = 9069;            //删除野怪
    public const int DialogComplete = 9070;                 //构建城堡时的教学播放完毕
    public const int DeleteMonsterDieModle = 9072;          //删除死亡模型
    public const int SetTrackPoint = 9073;                  //设置小红点
    public const int RefreshQuickShop = 9074;               //快捷购买信息
    /// <summary>
    /// ServerMaintain, ServerError, ServerListRefresh and ChangeServer take four consecutive
    /// values, 9075–9078, for server-state notices.
    /// </summary>
    public const int ServerMaintain = 9075;                 //服务器维护
    public const int ServerError = 9076;                    //服务器错误
    public const int ServerListRefresh = 9077;              //服务器列表刷新
    public const int ChangeServer = 9078;                   //切服成功
    /// <summary>
    /// The nuclear-silo ids go launch request (9079), launch success (9080), then target point
    /// selection (9081).
    /// </summary>
    public const int MapNuclearsiloLaunch = 9079;           //地图核弹发射
    public const int MapNuclearsiloLaunchSucceed = 9080;    //地图核弹发射成功
    public const int MapNuclearsiloPoint = 9081;            //地图核弹取点
    public const int ShowDiamondBuildQueueTimer = 9082;     //钻石建造队列显示倒计时
    public const int RedPointPush = 9083;                   //服务器推送小红点
    public const int MsgTipUpdate = 9084;
    public const int CloseDialogEffect = 9085;              //引导对话特效
    public const int ShowDialogEffect = 9086;
    public const int FinishPlayEffect = 9087;
    public const int FinishDialogEffect = 9088;
    public const int OpenPlayerView = 9089;
    public const int SpeedTech = 9090;                      //科技气泡加速
    public const int BuildingClickFree = 9091;              //免费信仰气泡
    public const int FightOperate = 9092;                   //战斗操作时隐藏气泡
    public const int ShowOrHideMainView = 9093;             //Main界面隐藏及显示
    public const int MainViewRefresh = 9095;                //主界面刷新
    public const int ProgressShowGuideGift = 9096;
    public const int SettingLanguage = 9097;                //设置语言
    public const int AllianceBuildUpgradeFlag = 9098;       //联盟建筑升级条件刷新
    public const int GagResPrompt = 9099;                   //进城后资源提示

    //战斗的消息
    public const int AllianceBuildingInfoRefresh = 8001;//更新联盟界面
    /// <summary>
    /// The 80xx block, under the battle heading, mixes alliance-view refreshes with embattle steps:
    /// add, choose, recall, start fight and the matching result messages.
    /// </summary>
    public const int HelpArmyRefresh = 8002; //刷新帮助军队的界面
    public const int AddRandomEmbattleData = 8003;//新增一个随机部队添加数据
    public const int ChooseEmbattleData = 8004;//发送布阵选择的数据
    public const int RecallEmbattleData = 8005;//撤回部队
    public const int StartFight = 8006;//开始战斗
    public const int IsFormationDraging = 8007;//联盟界面
    /// <summary>
    /// The "Resoult" spelling in these names is part of the identifiers, so callers must use it
    /// exactly as written.
    /// </summary>
    public const int AddEmbattleDataResoult = 8008;//部队布阵封装
    public const int StartFightResoult = 8009;//请求战斗得到坐标点
    public const int CleaAllFormation = 8010;//清空部队
    public const int AddConfirmEmbattleData = 8011;//添加先锋部队
    public const int RecallEmbattleDataToLua = 8012;//撤回部队取消部队卡牌显示
    public const int DragCardState = 8013;//拖拽状态改变
    public const int RefreshIdlePaoText = 8014;
    public const int PlayerHeadRefresh = 8017;//玩家头像刷新
    public const int PlayerImageRefresh = 8018;//玩家图像刷新
    public const int MassArmyChangeRefresh = 8019;//当前部队数量刷新
    public const int SetEmbattleRow = 8020;     //设置布阵是否有足够的空间排列部队提示行部队
    public const int AddRowEmbattleData = 8021;
    public const int UpdateRightTeamRestraintInfo = 8022;//左右部队对比，更新克制关系
    public const int CollectAllianceDefenceFightData = 8023;//收集联盟防守战斗数据
    public const int LevelSelectCloseSceneStart = 8024;//关卡选择关闭场景开始

    //战斗单位的消息，与BattleMsgCMD同号（战报里记录的就是这些号）
    public const int CreateUnit = BattleMsgCMD.CreateUnit;
    /// <summary>
    /// These constants are compile-time aliases of BattleMsgCMD, and C# copies a const value into
    /// each assembly that references it. After a BattleMsgCMD number changes, everything that uses
    /// these names has to be rebuilt to stay in step.
    /// </summary>
    public const int CreateBuilding = BattleMsgCMD.CreateBuilding;
    public const int UnitDeath = BattleMsgCMD.UnitDeath;
    public const int UnitMove = BattleMsgCMD.UnitMove;
    public const int ChangeAnim = BattleMsgCMD.ChangeAnim;
    public const int SetUnitHp = BattleMsgCMD.SetUnitHp;
    public const int AddEffectToScene = BattleMsgCMD.AddEffectToScene;
    public const int UpdateUnitAnimSpeed = BattleMsgCMD.UpdateUnitAnimSpeed;
    /// <summary>
    /// The MsgCMD name differs from its source here (SetLogicUnitFastRotate aliases
    /// SetUnitFastRotate), and RefreshBossHP below aliases RefreshBossHp. Search by value and not
    /// by name when matching battle records.
    /// </summary>
    public const int SetLogicUnitFastRotate = BattleMsgCMD.SetUnitFastRotate;
    public const int PassiveSkillTrigger = BattleMsgCMD.PassiveSkillTrigger;
    public const int AddBuffEffect = BattleMsgCMD.AddBuffEffect;
    public const int RemoveBuffEffect = BattleMsgCMD.RemoveBuffEffect;
    public const int PlayUnitHitEffect = BattleMsgCMD.PlayUnitHitEffect;
    public const int PlayUnitDamageNum = BattleMsgCMD.PlayUnitDamageNum;
    public const int RemoveBuffEffectInDead = BattleMsgCMD.RemoveBuffEffectInDead;
    public const int PlayUnitPosEffect = BattleMsgCMD.PlayUnitPosEffect;
    public const int BattleEnd = BattleMsgCMD.BattleEnd;
    public const int AddSoundEffect = BattleMsgCMD.AddSoundEffect;
    public const int RefreshBossHP = BattleMsgCMD.RefreshBossHp;
    public const int AddBulletObj = BattleMsgCMD.AddBulletObj;
    public const int TheBulletHit = BattleMsgCMD.TheBulletHit;
    public const int PlayStartEffect = BattleMsgCMD.PlayStartEffect;
    public const int SetMultTargetIds = BattleMsgCMD.SetMultTargetIds;

    //平台sdk
    public const int OnSdkInit = 6000;                      //sdk界面初始化
    /// <summary>
    /// The 60xx ids are platform SDK callbacks: init, login, pay, role login and logout.
    /// PlayerLoginSucess at 6101 comes after the game's own login.
    /// </summary>
    public const int SdkLoginSucess = 6001;
    public const int OnSdkPay = 6002;
    public const int OnSdkRoleLogin = 6003;                 //玩家角色登陆
    public const int OnSdkLogout = 6004;                    //玩家退出登陆  

    public const int PlayerLoginSucess = 6101;              //玩家登录成功 

    public const int OnQurryProductPrices = 6102;           //查询完成
    //联动系统
    public const int CopyDraging = 6301;                    //副本界面

    //联盟战
    public const int AllianceWarScoreChange = 6401;         //联盟战分数变化
    public const int AllianceWarBattleNumChange = 6402;     //联盟战战斗数变化
    public const int WarMapGrid = 6410;                     //大地图空地通知
    public const int WarMapJumpPos = 6411;                  //跳到某位置
    public const int WarMarchQueue = 6412;                  //队列通知
    public const int AllianceWarEnter = 6421;               //进入联盟战通知

    //收集系统
    public const int CollectItemGetOrUse = 6502;            //道具收集成功

    //英雄升级
    public const int CheckLevelAndAge = 6503;               //检查玩家升级，检查时代升级
    public const int AgeUpAni = 6504;                       //时代升级动画


    //下面的协议号临时用
    //大地图框内地物添加或删除消息
    public const int MapAllianceTagRefresh = 7000;      //大地图联盟名显示界面协议







    /// <summary>
    /// These six-digit ids share the 100000 range with WaitCMD.CoustomWait (100001) in another
    /// class. The values differ, so nothing collides if both go through the same channel.
    /// </summary>
    public const int PrinceBuildDetailRefresh = 100009; //王储详细刷新
    public const int CloseNoticeTipWhenIsGuide = 100010;//引导时创建角色头像或者 切换语言 则屏蔽城堡或者主界面弹出的公告类型界面
}

/// <summary>
/// 玩家的数据类型
/// </summary>
public class PlayerCountType
{
    /// <summary>
    /// Counter type keys are sparse (6, 9, 10, 12, 15–18), so they work as lookup keys but not as
    /// dense array indexes.
    /// </summary>
    public const int rankLikeCount = 6;                       //排行榜点赞数
    public const int BuyStrength = 9;                         //一类购买体力次数，3000塔有随机奖励
    public const int AtkNpc = 10;                             //iii王朝，一次扫荡50次,2000塔
    public const int NormalHeroRecruitFreeTime = 12;          //英雄普通招募次数
    public const int LocalRingFightTime = 15;                 //本服竞技场挑战次数
    public const int CrossRingFightTime = 16;                 //跨服竞技场挑战次数
    public const int RankFightTime = 17;                      //匹配竞技场挑战次数
    public const int ExpeditionDayShopRefreshTimes = 18;      //远征每日商店刷新次数
}

/// <summary>
/// 当前游戏场景状态
/// </summary>
public class SceneState
{
    /// <summary>
    /// Scene states run from 1 to 8 with no gaps. Zero is not a defined state, so a
    /// zero-initialised int holds no valid scene.
    /// </summary>
    public const int Login = 1;
    public const int Castle = 2;
    public const int Map = 3;
    public const int MiniMap = 4;
    public const int ServerList = 5;
    public const int Battle = 6;
    public const int AllianceWarMap = 7;  	// 联盟战
    public const int WorldMap = 8;        // 世界地图
}

/// <summary>
/// 音乐id设定
/// </summary>
public class MusicId
{
    //---------------------Music相关------------------//
    public const int M_Login = 101;
    /// <summary>
    /// Music ids take 101–105, ducking ids 201–206 and sound ids 301–376. The hundreds digit tells
    /// the three audio classes apart even though all of them are plain ints.
    /// </summary>
    public const int M_Castle = 102;
    public const int M_Map = 103;
    public const int M_Battle = 104;
    public const int M_Castle_Bird = 105;
}

//---------------------Ducking相关----------------//
public class DuckingId
{
    /// <summary>
    /// Ducking ids mark moments such as recruitment or battle results. Per the last comment,
    /// D_StartFight fades the music out.
    /// </summary>
    public const int D_Recruit_Normal = 201;    //普通招募
    public const int D_Recruit_Advance = 202;   //高级招募
    public const int D_Player_Upgrade = 203;    //晋升
    public const int D_Battle_Win = 204;      //战斗成功
    public const int D_Battle_Fail = 205;       //战斗失败
    public const int D_StartFight = 206;        //开始战斗是Music的淡出
}

/// <summary>
/// 音乐播放id对应的类
/// </summary>
//---------------------Sound相关------------------//
public class SoundId
{
    /// <summary>
    /// Sound ids run without a gap from 301 to 376, so a new sound naturally takes 377.
    /// </summary>
    public const int ClickCommon = 301;         //点击通用按钮
    public const int ClickBack = 302;           //关闭界面的按钮
    public const int ClickSecondBtn = 303;      //点击二级按钮
    public const int ClickGrid = 304;           //点击土地（内城）
    public const int SelectBuilding = 305;      //选中建筑
    public const int Constructing = 306;        //通用建造（当月临幸）
    public const int BuildingUpgradeComplete = 307;     //建筑物升级完成
    public const int CastleUpgrade = 308;       //城堡升级
    public const int CastleUpgradeComplete = 309;   //城堡升级完成
    public const int ThaneUpgrade = 310;        //Thane晋升
    public const int DestroyBuilding = 311;     //拆除建筑
    public const int DestroyBuildingComplete = 312; //拆除建筑消失
    public const int ClickTask = 313;           //点击任务界面
    public const int ClickInfomation = 314;     //点击信息界面
    public const int ClickPropPack = 315;       //点击道具背包界面
    public const int ClickAlliance = 316;       //点击联盟界面
    public const int ClickChangeScene = 317;    //点击切换场景按钮
    public const int ClickTaskTip = 318;        //点击任务提示按钮
    public const int ClickChat = 319;           //点击打开聊天界面
    public const int ClickThaneHead = 320;      //点击打开Thane头像界面
    public const int ChangeThaneFigure = 321;   //更改Thane外形界面
    public const int DrawComplete = 322;        //领取通用完成（当月临幸）
    public const int IncreaseComplete = 323;    //通用增益界面（当月临幸）
    public const int ErrorTip = 324;            //操作时错误的提示
    public const int Training = 325;            //训练兵种
    public const int DrawArmy = 326;            //列队士兵
    public const int Technologying = 327;       //科技研究
    public const int TechnologyComplete = 328;      //科技研究完成
    public const int Cureing = 329;                 //治疗兵种
    public const int AddArrow = 330;            //赋予兵种箭矢（可能改结构）
    public const int ProduceEquip = 331;        //制造装备
    public const int ClickThaneEquip = 332;     //点击任务装备界面
    public const int ClickTalent = 333;         //点击任务天赋界面
    public const int DrawGold = 334;            //收集黄金
    public const int DrawWood = 335;            //收集木材
    public const int DrawStone = 336;           //收集石头
    public const int DrawIron = 337;           //收集生铁
    public const int DrawDiamond = 338;         //收集钻石
    public const int UnderAttack = 339;         //受到进攻的声音
    public const int ReceiveChatInfo = 340;     //接受到聊天信息的声音
    public const int ClickCastle = 341;         //点击城堡
    public const int ClickTraining = 342;       //点击训练营
    public const int ClickActivity = 343;       //点击活动广场
    public const int ClickWarehouse = 344;      //点击仓库
    public const int ClickEmbassy = 345;        //点击大使馆
    public const int ClickHospital = 346;       //点击医院
    public const int ClickLaboratory = 347;     //点击实验室
    public const int ClickMarket = 348;         //点击市场
    public const int ClickGamblingHouse = 349;  //点击赌场
    public const int ClickArsenal = 350;        //点击军械库
    public const int ClickHorn = 351;           //点击号角
    public const int ClickOverlook = 352;       //点击瞭望塔
    public const int ClickTower = 353;          //点击箭塔
    public const int ClickGoldOre = 354;        //点击金矿
    public const int ClickSawmill = 355;        //点击伐木场
    public const int ClickWigwam = 356;         //点击茅草屋
    public const int ClickQuarry = 357;         //点击采石场
    public const int ClickIronOre = 358;        //点击铁矿
    public const int ClickWall = 359;           //点击城墙
    public const int ClickFeaGrid = 360;        //点击预留格子
    public const int ClickResGrid = 361;        //点击资源格子
    public const int ClickMapDiamond = 362;     //点击大地图中钻石格子
    public const int ClickAllianceBase = 363;   //点击联盟堡垒
    public const int ClickAllianceFlag = 364;   //点击联盟旗帜
    public const int ClickDrillGround = 365;    //点击练兵场
    public const int ClickMapArmy = 366;        //点击大地图部队
    public const int ClickSpyArmy = 367;        //点击侦察兵
    public const int ClickCollectArmy = 368;    //点击收集资源兵
    public const int ClickTradeArmy = 369;      //点击商队部队
    public const int HeroActive = 370;            //英雄解锁激活
    public const int HeroUpgrade = 371;           //英雄升级
    public const int HeroUpQuality = 372;         //英雄升阶
    public const int CommonBuildingFunClick = 373;//通用建筑功能按钮点击
    public const int ClickEmptyGround = 374;     //点击空地
    public const int ClickGrassland = 375;     //点击草地
    public const int ClickWaterSurface = 376;     //点击水面
    
}

/// <summary>
/// 任务导航小红点类型
/// </summary>
public class TrackPointType
{
    /// <summary>
    /// Red-point types are grouped by hundreds: 1xx tasks, 2xx info and mail, 3xx package, 4xx
    /// alliance, 5xx skills and 8xx player and rank features.
    /// </summary>
    public const int Task = 101;
    public const int MainTask = 102;
    public const int AchievementTask = 103;

    public const int MainInfo = 201;   //王国信息小红点
    public const int Info = 202;       //流言蜚语小红点
    public const int SystemInfo = 203;   //系统情报小红点
    public const int PrivateInfo = 204;   //个人私信小红点
    public const int SpyReportInfo = 205;   //侦查情报小红点
    public const int HospitalInfo = 206;     //医院
    public const int AllianceInvite = 207; //联盟邀请

    public const int FriendInfo = 210;   //好友

    public const int WarReportInfo = 220;   //战报情报小红点

    /// <summary>
    /// The 23x values cover military alerts, kept apart from the 20x info mail points and the 220
    /// war report point.
    /// </summary>
    public const int Military = 230;            //军情
    public const int UnderAttack = 231;         //受到进攻
    public const int ImperialMilitary = 232;      //皇城提示
    public const int ImperialAnnouncement = 233;  //皇城公告

    public const int Package = 301;

    public const int Alliance = 401;

    public const int AllianceHelp = 402;
    public const int AllianceWelfare = 403;

    public const int AllianceJoinNotice = 404;
    public const int AllianceApplyMsg = 405;
    public const int AllianceManage = 406;

    public const int HarvestSkill = 501;

    /// <summary>
    /// The 80x values go from expedition through rank and profile items to talent and equipment;
    /// 804–807 match player detail features.
    /// </summary>
    public const int ExpeditionFreeCount = 801;

    public const int RankInfo = 802;
    public const int RankLikeInfo = 803;

    public const int ChangeName = 804;
    public const int MainHead = 805;
    public const int Talent = 806;
    public const int Equipment = 807;
}

/// <summary>
/// 等待消息的消息号
/// </summary>
public class WaitCMD
{
    /// <summary>
    /// The only wait id shown here, used as a custom wait key. Its six-digit value keeps it away
    /// from the smaller MsgCMD ranges.
    /// </summary>
    public const int CoustomWait = 100001;
}

/// <summary>
/// 窗口的命令名称
/// </summary>
public class WindowName
{
    //--------------------全局界面Start----------------------//
    public const string UpdateAnnouncementView = "UpdateAnnouncementView";       //游戏应用更新界面。
    /// <summary>
    /// Window name values repeat their constant names, so the string itself is the window key.
    /// Renaming a constant without changing its string keeps the key the same.
    /// </summary>
    public const string WaitView = "WaitView";                                   //等待的面板
    public const string ConnectWaitView = "ConnectWaitView";                     //尝试重连的面板
    //--------------------全局界面End----------------------//

    //--------------------状态时Start----------------------//
    public const string StartView = "StartView";                //初始化游戏以后运行的第一个界面（LOGO展示）
    public const string LoadingView = "LoadingView";            //LUA资源下来时看到的界面。
    public const string LoginView = "LoginView";                //登录界面
    public const string SSOLoginView = "SSOLoginView";          //服务器登录切换界面
    public const string ChangeSceneView = "ChangeSceneView";    //各场景切换界面
    public const string ChatView = "ChatView";                  //聊天框
    //--------------------状态时End----------------------//


    //--------------------主城游戏界面Start----------------------//
    public const string MainView = "MainView";              //主界面中的任务按钮，资源显示的容器
    public const string BuildingView = "BuildingView";
    public const string CostTipView = "CostTipView";              //消耗提示界面

    public const string BuyLackPropertyView = "BuyLackPropertyView";
    //-------------------主城游戏界面End ----------------------//


    //-------------------大地图界面Start ----------------------//
    public const string MapMoveCityView = "MapMoveCityView";            //地图移城界面
    /// <summary>
    /// The map window names here go with the map message ids in MsgCMD, for example
    /// MapNuclearsiloLaunchView and the 9079–9081 silo messages.
    /// </summary>
    public const string MapNuclearsiloLaunchView = "MapNuclearsiloLaunchView";          //核弹发射
    public const string MapAllianceBuildView = "MapAllianceBuildView";
    public const string MapOperateView = "MapOperateView";                  //操作框（打怪集结，扎营）
    public const string MapFindView = "MapFindView";                    //地图查找界面
    public const string MarchDetailsView = "MarchDetailsView";
    public const string MarchRecallView = "MarchRecallView";            //回城界面
    public const string MarchView = "MarchView";
    public const string MarchSpeedUpView = "MarchSpeedUpView";          //地图军队加速界面
    public const string MarchQueueView = "MarchQueueView";              //地图军队队列界面

    public const string MapResExplainView = "MapResExplainView";        //资源点说明界面
    public const string MapGridExplainView = "MapGridExplainView";      //地图格子说明界面
    public const string ImperialCityExplainView = "ImperialCityExplainView";    //皇城格子说明界面
    /// <summary>
    /// Per its comment, this view is not currently required. The name still has to stay stable
    /// while anything refers to it.
    /// </summary>
    public const string MapResCollectView = "MapResCollectView";        //地图资源收集界面（暂时没有需求出现这个界面）
    public const string MarchSpyView = "MarchSpyView";                  //地图监控部队界面
    //地图界面
    //--------------------大地图界面End ----------------------//


    //-------------------信息相关界面Start ----------------------//
    public const string InformationView = "InformationView";
    public const string InformationButtonView = "InformationButtonView";
    public const string InvestigationView = "InvestigationView";                //侦查界面
    public const string InfoAlliInviteView = "InfoAlliInviteView";              //联盟邀请界面

    public const string WarReportView = "WarReportView";                        //战报

    //-------------------信息相关界面End ----------------------//
    public const string MilitaryView = "MilitaryView";                          //军情界面
    /// <summary>
    /// TipView is the base tip window, unlike TipMessageView and SystemTipsView declared elsewhere
    /// in this class.
    /// </summary>
    public const string TipView = "TipView";                                    //基类提示界面



    //-------------------任务界面Start ----------------------//
    public const string TaskView = "TaskView";
    //-------------------任务界面End ----------------------//

    //-------------------道具界面Start ----------------------//
    public const string PackageView = "PackageView";                                //背包界面
    public const string PropUseView = "PropUseView";                                //道具使用界面
    public const string PropDetailsView = "PropDetailsView";                        //道具详细界面
    public const string PropAccView = "PropAccView";                                //加速界面
    public const string PropCompoundView = "PropCompoundView";                      //合成宝石界面
    //-------------------道具界面End ----------------------//

    //-------------------系统提示界面Start ----------------------//
    public const string SystemTipsView = "SystemTipsView";                                 //系统提示界面
    //-------------------系统提示界面End ----------------------//

    //-------------------大使馆界面Start ----------------------//
    public const string EmbassyView = "EmbassyView";                            //大使馆界面
    /// <summary>
    /// The embassy and mass (rally) windows are grouped here; MassTimeView shows the rally
    /// countdown.
    /// </summary>
    public const string EmbassyConfirmView = "EmbassyConfirmView";              //大使馆升级界面
    public const string MassTimeView = "MassTimeView";                                      //大使馆集结倒计时界面
    public const string MassView = "MassView";                                              //集结出征界面
    //-------------------大使馆界面End ----------------------//
    public const string GridUnlockView = "GridUnlockView";                                  //内城格子解锁界面
    public const string MapMoveCityTipView = "MapMoveCityTipView";
    public const string AccountSettingView = "AccountSettingView";

    //-------------------税收界面Start ----------------------//
    public const string RevenueView = "RevenueView";                       //税收界面（等后面活动）
    //-------------------税收界面End ----------------------//

    //每日惊喜界面
    public const string SignInView = "SignInView";

    //系统情报界面
    public const string SystemInfoView = "SystemInfoView";

    //系统情报详情界面
    public const string SystemInfoDetailsView = "SystemInfoDetailsView";

    //英雄天赋界面
    public const string TalentView = "TalentView";

    //新手引导剧情界面
    public const string GuideDialogView = "GuideDialogView";

    //新手引导跳过界面
    public const string GuideSkipView = "GuideSkipView";

    //迁城界面
    public const string BuildChangePosView = "BuildChangePosView";

    //野怪攻打界面
    public const string MonsterView = "MonsterView";

    //小地图界面
    public const string MiniMapView = "MiniMapView";

    //购买商品界面
    public const string BuyGoodsView = "BuyGoodsView";

    //商店界面
    public const string ShopView = "ShopView";

    //礼包购买界面
    public const string GiftBuyView = "GiftBuyView";

    //礼包详情界面
    public const string GiftDetailView = "GiftDetailView";

    //每日任务界面
    public const string MissionView = "MissionView";

    //每日任务获得详情提示界面
    public const string MissionGetModeView = "MissionGetModeView";

    //提示界面
    public const string TipMessageView = "TipMessageView";

    //快捷购买界面，一键补兵界面
    public const string QuickShopView = "QuickShopView";

    //官员任命界面
    public const string FriendAddAMView = "FriendAddAMView";

    //好友界面
    public const string FriendView = "FriendView";

    //账户详细设置
    public const string AccountDetailsSetting = "AccountDetailsSetting";


    //物品增益界面
    public const string ItemIncreaseView = "ItemIncreaseView";

    //资源标题界面
    public const string ResourceTitleView = "ResourceTitleView";

    //英雄技能界面
    public const string SkillView = "SkillView";

    //使用技能界面
    public const string SkillUseView = "SkillUseView";

    //祈福界面
    public const string PrayView = "PrayView";

    //联盟地标建造界面
    public const string AllianceConstructView = "AllianceConstructView";

    //联盟建筑详情界面
    public const string AllianceBuildDestailView = "AllianceBuildDestailView";

    //联盟建筑功能界面
    public const string AllianceBuildFunctionView = "AllianceBuildFunctionView";

    //装备背包界面
    public const string EquipPackView = "EquipPackView";

    //装备穿戴界面
    public const string EquipDressView = "EquipDressView";

    //装备属性面板界面
    public const string EquipDetailView = "EquipDetailView";

    //宝石穿戴界面
    public const string GemstoneDressView = "GemstoneDressView";

    //宝石合成界面
    public const string GemstoneCompoundView = "GemstoneCompoundView";

    //vip界面
    public const string VIPView = "VIPView";

    //vip收费界面
    public const string VIPChargeView = "VIPChargeView";

    //市场界面
    public const string MarketView = "MarketView";

    //商队信息界面
    public const string MarketBusinessManView = "MarketBusinessManView";

    //市场选择界面
    public const string MarketSelectCityView = "MarketSelectCityView";

    //市场详情界面
    public const string MarketDetailsView = "MarketDetailsView";

    //玩家资源操作界面
    public const string ResourceOperateView = "ResourceOperateView";

    //玩家地图查找界面
    public const string MapSearchView = "MapSearchView";

    //玩家地图收藏夹界面
    public const string FavoritesView = "FavoritesView";

    //玩家福袋界面
    public const string LuckyBoxesView = "LuckyBoxesView";

    //玩家联盟建筑说明界面
    public const string AllianceBuildExplainView = "AllianceBuildExplainView";

    //玩家修建界面
    public const string ConstructionView = "ConstructionView";

    //建造建筑
    public const string BuildingConstructView = "BuildingConstructView";

    //升级建筑
    public const string BuildingUpgradeView = "BuildingUpgradeView";

    //已经建造建筑
    public const string BuildingDetailsView = "BuildingDetailsView";

    //建筑说明
    public const string BuildingInfoView = "BuildingInfoView";

    //6天帮助
    public const string SixDayHelpView = "SixDayHelpView";

    //医院信息
    public const string HospitalInfoView = "HospitalInfoView";

    //医院信息详细
    public const string HospitalInfoDetailsView = "HospitalInfoDetailsView";

    //迷雾详细

    public const string MapBlackLandView = "MapBlackLandView";
    //服务器信息
    public const string ServerInfoView = "ServerInfoView";

    //玩家信息
    public const string PersonalInfoView = "PersonalInfoView";

    //援助界面
    public const string AssistanceView = "AssistanceView";

    // 已解锁新建筑
    public const string UnlockNewBuildingView = "UnlockNewBuildingView";

    //医院界面
    public const string HospitalView = "HospitalView";

    //商队信息
    public const string MarketBusinessManInfoView = "MarketBusinessManInfoView";

    //每日任务全部领取界面
    public const string DailyTaskAwardView = "DailyTaskAwardView";

    //角色解决按钮
    public const string AcceptDragonView = "AcceptDragonView";

    //战略情报页
    public const string BlackView = "BlackView";

    //下载的进度条
    public const string DownloadView = "DownloadView";

    //城墙建造界面
    public const string WallView = "WallView";

    //对话框界面
    public const string DialogView = "DialogView";

    //弹出对话框界面
    public const string PopupDialogView = "PopupDialogView";


    //玩家查看侦查战报详细数据的界面
    public const string WarInfoDetailView = "WarInfoDetailView";

    //玩家配置好友详细界面
    public const string AlertView = "AlertView";

    //好友添加界面管理
    public const string FriendAddView = "FriendAddView";

    //最近查看的好友界面
    public const string FriendNewView = "FriendNewView";

    //好友搜索界面
    public const string FriendSearchView = "FriendSearchView";

    //科技界面
    public const string TechView = "TechView";

    //科技升级界面
    public const string TechUpgradeView = "TechUpgradeView";

    //玩家科技信息详细界面
    public const string TechDetailView = "TechDetailView";

    //缺少钻石提示界面
    public const string LackDiamondTipView = "LackDiamondTipView";

    //玩家弹出任务界面
    public const string TaskPopupView = "TaskPopupView";

    //切换语言
    public const string PlayerChangeLangView = "PlayerChangeLangView";
    /// <summary>
    /// The PlayerChange* names extend the language-switch entry above into a group of player
    /// profile editing windows.
    /// </summary>
    public const string PlayerChangeIconView = "PlayerChangeIconView";
    public const string PlayerChangeNameView = "PlayerChangeNameView";
    public const string PlayerDetailView = "PlayerDetailView";
    public const string PlayerUpgradeView = "PlayerUpgradeView";

    //引导面板
    public const string GuideView = "GuideView";

    //排行榜面板
    public const string RankView = "RankView";
    /// <summary>
    /// Holds the same string as RankMainView further down, so both constant names open the same
    /// window key.
    /// </summary>
    public const string RankMianView = "RankMainView";

    //侦查情报界面
    //侦查情报详细面板
    public const string SpyReportView = "SpyReportView";
    public const string SpyReportDetailView = "SpyReportDetailView";
    //成就界面
    public const string AchievementView = "AchievementView";
    //玩家自己的部队武力值界面
    public const string ArmyRestraintInfoView = "ArmyRestraintInfoView";
    //科技研究界面
    public const string ResearchView = "ResearchView";

    //联盟操作界面
    public const string AllianceFristJoinView = "AllianceFristJoinView";
    //联盟加入和创建界面
    public const string AllianceListView = "AllianceListView";
    //联盟信息
    public const string AllianceInfoView = "AllianceInfoView";
    //联盟主界面
    public const string AllianceMainView = "AllianceMainView";
    //提交申请界面
    public const string AllianceApplyView = "AllianceApplyView";

    //创建联盟界面
    public const string AllianceCreateView = "AllianceCreateView";

    /// <summary>
    /// These alliance windows have no descriptive comments; their strings still follow the
    /// name-equals-value rule.
    /// </summary>
    public const string AllianceOperateView = "AllianceOperateView";

    public const string AllianceManageView = "AllianceManageView";

    public const string AllianceInviteView = "AllianceInviteView";

    public const string AllianceHelpView = "AllianceHelpView";

    //联盟商店UI
    public const string AllianceShopView = "AllianceShopView";

    //公共任务界面
    public const string PubTaskView = "PubTaskView";

    //建筑升级界面
    public const string AllianceBuildingUpgradeView = "AllianceBuildingUpgradeView";

    //布阵界面
    public const string EmbattleView = "EmbattleView";

    //战斗主界面
    public const string BattleMainView = "BattleMainView";

    //勇士界面
    public const string HeroMainView = "HeroMainView";

    //勇士名酒界面
    public const string WineMainView = "WineMainView";

    //战斗倒计时界面
    public const string BattleByoyomiView = "BattleByoyomiView";

    //战斗开局时
    public const string BattlePlaybackView = "BattlePlaybackView";

    //战斗效果界面
    public const string BattleResoultView = "BattleResoultView";

    //回放界面
    public const string BattleReplayView = "BattleReplayView";

    //查看布阵界面
    public const string SeeFormationView = "SeeFormationView";

    //侦查部队布阵界面
    public const string SpyFormationView = "SpyFormationView";

    //活动标题界面
    public const string ActivityTitleView = "ActivityTitleView";

    //boss界面
    public const string BossView = "BossView";
    //月卡界面
    public const string ActiveMonthCardView = "ActiveMonthCardView";

    //远征界面
    public const string ExpeditionView = "ExpeditionView";

    //战报详细界面
    public const string WarReportDetailView = "WarReportDetailView";

    //战报详细界面
    public const string AgeUpgradeLikeView = "AgeUpgradeLikeView";

    //国家选择界面
    public const string ServerListView = "ServerListView";

    // 兵种的描述界面
    public const string UnitDescriptionView = "UnitDescriptionView";

    //限时BOSS界面
    public const string TeamBossView = "TeamBossView";

    //格斗场主界面
    public const string ColiseumMainView = "ColiseumMainView";

    //同服战界面
    public const string RingFightView = "RingFightView";

    // 同服战规则界面
    public const string RingFightIntroView = "RingFightIntroView";

    // 时代选择界面
    public const string AgeChangeView = "AgeChangeView";

    //战备资源内马车战斗详情界面
    public const string AllianceBankMarchDetailView = "AllianceBankMarchDetailView";

    //联盟捐献的资源选择界面
    public const string ResSelectView = "ResSelectView";

    ////通用客户端二级密码弹出框（放切换账号，支付等需要）
    public const string CopyPopView = "CopyPopView";

    //匹配赛主界面
    public const string RankFightView = "RankFightView";

    // 匹配赛排位变化界面
    public const string RankFightRankChangedView = "RankFightRankChangedView";

    //联盟战
    public const string AllianceWarOperateView = "AllianceWarOperateView";
    /// <summary>
    /// The alliance war window names pair with the 64xx alliance war message ids in MsgCMD.
    /// </summary>
    public const string AllianceWarMainView = "AllianceWarMainView";
    public const string AllianceWarHelpsView = "AllianceWarHelpsView";
    public const string WarMarchQueueView = "WarMarchQueueView";
    public const string AllianceWarReportView = "AllianceWarReportView";
    /// <summary>
    /// WebView is declared with the alliance war group but is not itself tied to alliance war by
    /// anything in this class.
    /// </summary>
    public const string WebView = "WebView";
    /// <summary>
    /// 活动
    /// </summary>
    public const string ActivityOpenView = "ActivityOpenView";

    /// <summary>
    /// 排行
    /// </summary>
    public const string RankMainView = "RankMainView";

    /// <summary>
    /// 皇城详细
    /// </summary>
    public const string ImperialCityDetialsView = "ImperialCityDetialsView";

    /// <summary>
    /// 时代提升
    /// </summary>
    public const string AgeUpTipView = "AgeUpTipView";

    /// <summary>
    /// 道具飞入背包特效
    /// </summary>
    public const string GetBagItemEffectView = "GetBagItemEffectView";

    /// <summary>
    /// 每日任务跳转到其他界面
    /// </summary>
    public const string PropJumpView = "PropJumpView";

    /// <summary>
    /// 资源统
    /// </summary>
    public const string MainResBarView = "MainResBarView";

    /// <summary>
    /// 玩家获得道具混弹窗
    /// </summary>
    public const string ItemAwardDialogView = "ItemAwardDialogView";

    /// <summary>
    /// 王储选中格子界面
    /// </summary>
    public const string MapBossPutDownView = "MapBossPutDownView";

    /// <summary>
    /// 玩家信息
    /// </summary>
    public const string PlayerDetailInfoView = "PlayerDetailInfoView";

    /// <summary>
    /// VIP升级界面
    /// </summary>
    public const string VIPUpgradeView = "VIPUpgradeView";

    /// <summary>
    /// 给予钻石箱子界面
    /// </summary>
    public const string ActivityGetDiamondBoxView = "ActivityGetDiamondBoxView";

    /// <summary>
    /// 领取到的属性展示界面
    /// </summary>
    public const string ActivityGetDiamondBoxAwardView = "ActivityGetDiamondBoxAwardView";

    /// <summary>
    /// 英雄分配对话框
    /// </summary>
    public const string ActivityHeroPubIntroduceView = "ActivityHeroPubIntroduceView";

    /// <summary>
    /// 王储功能
    /// </summary>
    public const string PrinceBuildFunctionView = "PrinceBuildFunctionView";
    /// <summary>
    /// 英雄临幸 - 时代解锁展示
    /// </summary>
    public const string AgeUnlockView = "AgeUnlockView";
    /// <summary>
    /// 内城小军情：当前是资源搬运或者侦查行军之类的
    /// </summary>
    public const string MilitarySmallView = "MilitarySmallView";
    /// <summary>
    /// 在线礼励
    /// </summary>
    public const string OnlineRewardView = "OnlineRewardView";

    /// <summary>
    /// Last entry in WindowName; new window names can be added after it, keeping the value equal to
    /// the name.
    /// </summary>
    public const string ActivityNoticeTipsView = "ActivityNoticeTipsView";
}

/// <summary>
/// Holds one build queue slot: its type, the building it is working on and when its timed access
/// ends. IsBusy reports whether the slot is in use, and IsActive and IsParmanentActive report
/// whether the player may use it, all against DatabaseManager.SysTime.
/// </summary>
public class BuildQueueData
{
    /// <summary>
    /// Fixed by the constructor and never changed later, including by Clear, so a slot keeps its
    /// normal or VIP type for its whole life.
    /// </summary>
    public slg.protocol.BuildingQueueType queueType;
    /// <summary>
    /// Timer id copied in SetQueue and zeroed by Clear.
    /// </summary>
    public long timerTaskId;
    public int buildId;
    public int buildLv;
    public string name;
    /// <summary>
    /// Building end time copied from BuildingData.endTime in SetQueue. IsBusy treats the slot as
    /// occupied only while this is later than SysTime.
    /// </summary>
    public int lastTime;
    /// <summary>
    /// Holds the building's state cast to int when SetQueue runs, and the QueueState idle value
    /// after construction or Clear.
    /// </summary>
    public int queueState;                  //状态
    /// <summary>
    /// -1 means no timed access, and IsActive needs endTime &gt;= 0 before the time test can pass.
    /// VIP queues start at -1, other queues at 0, and Clear sets -1 for every type.
    /// </summary>
    public long endTime;                    // vip建造队的结束时间

    /// <summary>
    /// VIP level at or above which the queue counts as permanently usable. Read once in the
    /// constructor.
    /// </summary>
    private int vipLimit;                   // VIP等级

    /// <summary>
    /// Members marked NoToLua are left out of the Lua binding, so Lua code can read these fields
    /// but cannot call this constructor, SetQueue, SetEndTime or Clear.
    /// </summary>
    [NoToLua]
    public BuildQueueData(slg.protocol.BuildingQueueType queueType)
    {
        this.queueType = queueType;
        queueState = (int)slg.protocol.QueueState.QUEUE_STATE_IDLE;
        // VIP queues start with endTime -1, so they are not active through time until SetEndTime
        // or SetQueue gives a non-negative value. Other queues start at 0.
        if( queueType == slg.protocol.BuildingQueueType.BUILDING_QUEUE_TYPE_VIP)
        {
            endTime = -1;
        }
        else
        {
            endTime = 0;
        }

        // Reads the parameter as text and keeps 3 as the VIP threshold when it is missing or not
        // an integer. For example, a value of "5" gives a limit of 5.
        if (!int.TryParse(DatabaseManager.PlayerDatabase.GetParameter("SecondBuildingQueueVip"), out this.vipLimit))
        {
            this.vipLimit = 3;
        }
    }

    /// <summary>
    /// Copies the building's id, level, localisation key name, state and end time into the slot. A
    /// call without endTime sets endTime to 0 and does not keep the earlier value.
    /// </summary>
    [NoToLua]
    public void SetQueue(long timerTaskId, BuildingData building, long endTime = 0)
    {
        this.timerTaskId = timerTaskId;
        buildId = building.id;
        lastTime = building.endTime;
        queueState = (int)building.state;
        buildLv = building.level;
        // Stores config.name directly, so the building must already have a config. It is the raw
        // key, not the localised text that BuildingData.name returns.
        name = building.config.name;
        this.endTime = endTime;
    }

    /// <summary>
    /// Changes only the access end time, which leaves the building fields untouched. It is used to
    /// extend or set a VIP queue's access.
    /// </summary>
    [NoToLua]
    public void SetEndTime(long endTime)
    {
        this.endTime = endTime;
    }

    /// <summary>
    /// 是否已经被占用
    /// </summary>
    public bool IsBusy
    {
        get
        {            
            // Both conditions must hold: a stale lastTime in the past means free even with a
            // non-idle state, and an idle state means free even with a future lastTime.
            return lastTime > DatabaseManager.SysTime && queueState != (int)slg.protocol.QueueState.QUEUE_STATE_IDLE;
        }
    }

    /// <summary>
    /// 是否已获得使用权
    /// </summary>
    public bool IsActive
    {
        // True for a normal queue, when the VIP level meets vipLimit, or while endTime is still
        // ahead. For example, with SysTime 1000 and endTime 1200 it is active; endTime 1000 or -1
        // is not, unless one of the first two conditions holds.
        get
        {
            //NOTE: 
            // 第一队免费且永久
            // 第二队一定时间内永久，一定时间外持续时间购买
            // 第三队永久
            return queueType == slg.protocol.BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL 
                   || DatabaseManager.BuildQueueDatabase.GetCurVipLevel() >= vipLimit 
                   || (endTime >= 0 && endTime - DatabaseManager.SysTime > 0);
        }
    }

    /// <summary>
    /// Same as IsActive without the time clause: only the queue type or the VIP level can make it
    /// true, so a purchased time window never counts as permanent.
    /// </summary>
    public bool IsParmanentActive   
    {
        get
        {
            return queueType == slg.protocol.BuildingQueueType.BUILDING_QUEUE_TYPE_NORMAL
                   || DatabaseManager.BuildQueueDatabase.GetCurVipLevel() >= vipLimit;
        }
    }
                                

    /// <summary>
    /// Resets the slot to idle with no building and endTime -1. buildLv, name and queueType keep
    /// their old values, so check IsBusy and buildId instead of reading those after a clear.
    /// </summary>
    [NoToLua]
    public void Clear()
    {
        buildId = 0;
        lastTime = 0;
        queueState = (int)QueueState.QUEUE_STATE_IDLE;
        timerTaskId = 0;
        endTime = -1;
    }


}
/// <summary>
/// 分配在内城field的建筑数据
/// </summary>
public class BuildingData
{
    /// <summary>
    /// Server building id; SetBuilding copies it from the DTO.
    /// </summary>
    public int id;                              //ID
    public int level;                           //等级
    public int gridId;                          //位置
    /// <summary>
    /// Grid category looked up from gridId in SetBuilding. It is left out of the Lua binding; Lua
    /// reads it through gridType.
    /// </summary>
    [NoToLua]
    public eBuildingGrid buildingGridType;      //建筑类型
    public slg.protocol.BuildingState state;    //状态（建筑中，已建造，待升级）
    public BuildingConfig config;               //建筑数据
    /// <summary>
    /// Timer id for the building's countdown. Its set and clear happen in code outside this class.
    /// </summary>
    public long timerTaskId;                    //定时器ID
    /// <summary>
    /// Absolute time compared with DatabaseManager.SysTime. BuildQueueData copies it as lastTime,
    /// and IsFree subtracts SysTime from it.
    /// </summary>
    public int endTime;                         //结束时间：用于计算倒计时
    public int totalTime;                       //总时间
    /// <summary>
    /// Stock at the last reap. ResNum adds production since resReapTime on top of this, so it is
    /// only the stored base and not the live amount.
    /// </summary>
    private int resNum;                         //当前拥有的资源数：用于计算稀当前资源数
    /// <summary>
    /// Time from which production is counted. SetBuilding sets it to SysTime, SetResource to the
    /// server's last reap time, and the ResNum setter to SysTime.
    /// </summary>
    private int resReapTime;                    //上次采集的时间
    /// <summary>
    /// Production speed-up end time from the server. Nothing in this class reads it; ResNum does
    /// not apply it.
    /// </summary>
    public int resSpeedUpTime;                  //采集加速时间
    /// <summary>
    /// Compared against Time.realtimeSinceStartup, the seconds since the app started, and not
    /// against SysTime. Until that moment passes, IsHarvest stays false.
    /// </summary>
    public float showResTime;                   //超过这个时间显示这个建筑的产出
    public bool isPlayBuildingAnim;             //判断建筑物是否播放过渐变显示动画

    /// <summary>
    /// Starts as an empty string and not null, so callers can test its length without a null check.
    /// </summary>
    public string prefab = string.Empty; //建筑模型 用于二级界面变换模型式样的建筑

    public BuildingData()
    { }

    /// <summary>
    /// Only SetBuilding and SetOtherBuilding set this, through the private setter. Lua code sees it
    /// as the int type property.
    /// </summary>
    [NoToLua]
    //建筑类型
    public eBuildingType buildingType 
    { 
        get;
        private set; 
    }
    /// <summary>
    /// Localised building name. Empty when config is null, which happens for level-0 buildings that
    /// SetBuilding gave no config.
    /// </summary>
    public string name
    {
        get 
        {
            if (config != null)
                return LanguageManager.Instance.GetLanguage(config.name); 
            return string.Empty;
        }
        
    }
    public int type 
    {
        get
        {
            return (int)buildingType;
        }
    }
    /// <summary>
    /// Casts through byte first, so the enum value is cut down to its low eight bits before
    /// widening to int.
    /// </summary>
    public int gridType 
    {
        get
        {
            return (byte)buildingGridType;
        }
    }
    /// <summary>
    /// Localised description, empty without a config, in the same way as name.
    /// </summary>
    public string desc
    {
        get 
        {
            if (config != null)
                return LanguageManager.Instance.GetLanguage(config.description); 
            return string.Empty;
        }
        
    }

    

    /// <summary>
    /// Fills the record from the server DTO and resolves the grid type from gridId. The reap time
    /// resets to now, so accumulated production starts from zero elapsed time until SetResource
    /// supplies the real reap time.
    /// </summary>
    [NoToLua]
    public void SetBuilding(BuildingDTO data)
    {
        id = data.id;
        buildingType = (eBuildingType)data.type;
        level = data.level;
        gridId = data.gridId;
        buildingGridType = DatabaseManager.BuildingDatabase.GetGridConfig(gridId);
        state = data.state;

        // A config is looked up only for level 1 and above. At level 0 config keeps its previous
        // value, which is null for a new object, so ResNum must not be read then.
        if (level > 0)
        {
            config = DatabaseManager.BuildingDatabase.GetBuildConfig(buildingType , level);
        }

        resReapTime = DatabaseManager.SysTime;
    }

    /// <summary>
    /// Sets only the type for buildings that are always present. The id, level, config and the
    /// other fields keep whatever they held.
    /// </summary>
    [NoToLua]
    /// <summary>
    /// 设置常驻建筑
    /// </summary>
    public void SetOtherBuilding(eBuildingType buildingType)
    {
        this.buildingType = buildingType;
    }

    /// <summary>
    /// Takes the server's stored amount, last reap time and speed-up end. ResNum then adds
    /// production from that reap time onwards.
    /// </summary>
    [NoToLua]
    //设置或刷新资源建筑的产出
    public void SetResource(ResourceBuildingDTO data)
    {
        resNum = data.currentNum;
        resReapTime = data.lastReapTime;
        resSpeedUpTime = data.speedUpEndTime;
    }

    /// <summary>
    /// True only for the gold ore, sawmill, quarry and iron ore types. IsHarvest checks this before
    /// it reads ResNum.
    /// </summary>
    public bool IsResBuilding
    {
        get
        {
            return buildingType == eBuildingType.GoldOre || buildingType == eBuildingType.Sawmill || buildingType == eBuildingType.Quarry || buildingType == eBuildingType.IronOre;
        }
    }
    /// <summary>
    /// Stored amount plus hours since the last reap times the hourly rate config.parameter[0][1],
    /// truncated to int. For example, with resNum 100, 1800 s elapsed and rate 200: 100 + 0.5 × 200
    /// = 200. No cap at MaxResNum is applied here.
    /// </summary>
    public int ResNum
    {
        get
        {
            return resNum + (int)((DatabaseManager.SysTime - resReapTime) / 3600.0f * config.parameter[0][1]);
        }
        // Setting a value also restarts the production clock, so a harvest that writes 0 starts
        // counting again from now.
        set
        {
            resReapTime = DatabaseManager.SysTime;
            resNum = value;
        }
    }
    /// <summary>
    /// Capacity from config.parameter[1][1]. Without a config it falls back to 1, which keeps the
    /// division in IsHarvest away from zero.
    /// </summary>
    public int MaxResNum
    {
        get { return config != null ? config.parameter[1][1] : 1; }
    }

    /// <summary>
    /// Shows the harvest bubble only after showResTime has passed, when the building is idle and is
    /// a resource building. The stock must also reach 1.5% of capacity: with MaxResNum 10000,
    /// ResNum must be at least 150.
    /// </summary>
    public bool IsHarvest
    {
        get
        {
            if ((UnityEngine.Time.realtimeSinceStartup > showResTime) && state == slg.protocol.BuildingState.BUILDING_STATE_IDLE && IsResBuilding)
            {
                return (ResNum / (float)MaxResNum) >= 0.015f;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// 是否正在进行建造活动
    /// </summary>
    public bool IsBusy
    {
        // Counts building, upgrading and removing as busy. Idle and any other state are not busy.
        get
        {
            return state == BuildingState.BUILDING_STATE_BUILDING || state == BuildingState.BUILDING_STATE_UPGRADING 
                || state == BuildingState.BUILDING_STATE_REMOVING;
        }
    }
    /// <summary>
    /// 是否正在活动且在免费加速时间内
    /// </summary>
    public bool IsFree
    {
        // True while busy when the remaining time is at most the database's free time. An endTime
        // already in the past gives a negative remainder, so it also counts as free while the
        // state is still busy.
        get
        {
            return IsBusy && (endTime - DatabaseManager.SysTime <= DatabaseManager.BuildingDatabase.freeTime);
        }
    }
    public bool IsMaxLevel
    {
        get
        {
            // The watchtower caps at level 15, and every type caps at 30. A watchtower at level 15
            // or higher returns true even though it is below 30.
            return ((buildingType == eBuildingType.Watchtower && level >= 15) || level >= 30);
        }
    }

    /// <summary>
    /// State as an int, for callers that compare with integer constants, for example from Lua.
    /// </summary>
    public int BuildState
    {
        get { return (int)state; }
    }
}

/// <summary>
/// Data for one building timer display: icons, start and end times, a label and count, and a
/// callback.
/// </summary>
public class BuildingTimeData
{
    /// <summary>
    /// Starts null while the other icon strings are never set here, so callers must check each for
    /// null before use.
    /// </summary>
    public string icon = null;
    public string armyIcon;
    public string skillIcon;
    public string techIcon;
    /// <summary>
    /// Start and end times used together as an interval. Their time base is not set by this class.
    /// </summary>
    public int startTime;
    public int endTime;
    public string showName;
    public int showNum;
    /// <summary>
    /// Optional callback with no arguments and no return value, of the delegate type declared
    /// below. Check it for null before calling.
    /// </summary>
    public BuildingTimeCallBack callBack;
    public delegate void BuildingTimeCallBack();
}

/// <summary>
/// One monster placed around the castle: its slot index, its monster id and how far along its path
/// it is.
/// </summary>
public class CastleMonsterData
{
    public int index;
    public int monsterId;
    /// <summary>
    /// Index of the current point on the monster's path. Code that moves the monster advances it.
    /// </summary>
    public int currentPathPoint;  //当前的路点
}
