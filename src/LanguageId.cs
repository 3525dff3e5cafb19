/// <summary>
/// 语言ID，它也是多语言文件ccentry.txt第一列的数据
/// </summary>
public class LanguageId
{
    /// <summary>
    /// 初始化界面加载提示
    /// </summary>
    public const string LoadingMsg = "LoadingMsg";

    /// <summary>
    /// 提示下载界面文字
    /// </summary>
    public const string LoadingUpdateMsg = "LoadingUpdateMsg";

    /// <summary>
    /// 错误信息提示
    /// </summary>
    public const string SysTitle = "SysTitle";

    /// <summary>
    ///// 设置界面提示文字
    /// </summary>
    public const string Setting = "Setting";

    /// <summary>
    /// 跳过按钮显示
    /// </summary>
    public const string SkipFB = "SkipFB";

    /// <summary>
    /// 开始游戏按钮显示
    /// </summary>
    public const string StartUpdate = "StartUpdate";

    /// <summary>
    /// "不足"
    /// </summary>
    public const string NotEnough = "NotEnough";

    /// <summary>
    /// 加载中。。。
    /// </summary>
    public const string LoadMsg = "LoadMsg";

    /// <summary>
    /// 确定测试
    /// </summary>
    public const string Sure = "Sure";

    /// <summary>
    /// 版本号   
    /// </summary>
    public const string VersionMsg = "VersionMsg";

    /// <summary>
    /// 建议升级游戏版本
    /// </summary>
    public const string SuggestUpdateMsg = "SuggestUpdateMsg";

    /// <summary>
    /// 下次升级按钮
    /// </summary>
    public const string NextUpdateBtn = "NextUpdateBtn";

    /// <summary>
    /// 体验服维护提示
    /// </summary>
    public const string ServerMaintain = "ServerMaintain";

    /// <summary>
    /// 体验服繁忙错误
    /// </summary>
    public const string ServerError = "ServerError";

    /// <summary>
    /// 确定升级
    /// </summary>
    public const string Confirm = "Confirm";

    /// <summary>
    /// 下载按钮文本
    /// </summary>
    public const string DownloadState0 = "DownloadState0";

    /// <summary>
    /// 下载界面标题
    /// </summary>
    public const string DownloadTitle = "DownloadTitle";

    /// <summary>
    /// 下载界面信息
    /// </summary>
    public const string DownloadMsg = "DownloadMsg";

    /// <summary>
    /// 下载按钮
    /// </summary>
    public const string DownloadStartBtn = "DownloadStartBtn";

    /// <summary>
    /// 暂停下载按钮
    /// </summary>
    public const string DownloadStopBtn = "DownloadStopBtn";

    /// <summary>
    /// 下载界面的空间不足
    /// </summary>
    public const string DownloadNotEnough = "DownloadNotEnough";

    /// <summary>
    /// 更新资源完成
    /// </summary>
    public const string DownloadCastleComplete = "DownloadCastleComplete";

    /// <summary>
    /// 资源更新失败
    /// </summary>
    public const string DownloadCastleFail = "DownloadCastleFail";

    /// <summary>
    /// 提示网络不是wifi
    /// </summary>
    public const string DownloadNotWifiTips = "DownloadNotWifiTips";

    /// <summary>
    /// 钻石队列标题
    /// </summary>
    public const string DiamondQueue = "DiamondQueue";

    /// <summary>
    /// 购买队列说明
    /// </summary>
    public const string DiamondQueueDes = "DiamondQueueDes";

    /// <summary>
    /// 购买队列文本1
    /// </summary>
    public const string DiamondQueueBuyDes1 = "DiamondQueueBuyDes1";

    /// <summary>
    /// 购买队列文本2
    /// </summary>
    public const string DiamondQueueBuyDes2 = "DiamondQueueBuyDes2";

    /// <summary>
    /// 免费获取队列
    /// </summary>
    public const string DiamondQueueFreeGet = "DiamondQueueFreeGet";

    /// <summary>
    /// 钻石数量不足
    /// </summary>
    public const string LackDiamond = "LackDiamond";

    /// <summary>
    /// 问玩家要不要购买
    /// </summary>
    public const string LackDiamondMsg = "LackDiamondMsg";


    /// <summary>
    /// 军队不足。
    /// </summary>
    public const string MarchSelectNo = "MarchSelectNo";

    /// <summary>
    /// 没有军队派出。
    /// </summary>
    public const string MarchNoArmyMsg = "MarchNoArmyMsg";

    /// <summary>
    /// 行军队列不满
    /// </summary>
    public const string MarchLimit = "MarchLimit";

    /// <summary>
    /// 负载
    /// </summary>
    public const string MarchLoad = "MarchLoad";

    /// <summary>
    /// 采集资源数量：
    /// </summary>
    public const string MarchResNum = "MarchResNum";

    /// <summary>
    /// 采集资源数量：
    /// </summary>
    public const string MapCollectResNum = "MapCollectResNum";

    /// <summary>
    /// 采集速度：
    /// </summary>
    public const string MapCollectSpeed = "MapCollectSpeed";

    /// <summary>
    /// 采集速度策划数值：
    /// </summary>
    public const string MapCollectValue = "MapCollectValue";

    /// <summary>
    /// 没有可以出征的部队
    /// </summary>
    public const string MarchNoArmyTip = "MarchNoArmyTip";

    /// <summary>
    /// 加速部队行军速度
    /// </summary>
    public const string MarchSpeedUpTitle = "MarchSpeedUpTitle";

    /// <summary>
    /// 加速行军速度消耗的道具
    /// </summary>
    public const string MarchSpeedUpMsg = "MarchSpeedUpMsg";

    /// <summary>
    /// 加速部队行军速度
    /// </summary>
    public const string MarchSpeedUpNum = "MarchSpeedUpNum";

    /// <summary>
    /// 缩短加速时间的数值
    /// </summary>
    public const string MarchSpeedUpLimit = "MarchSpeedUpLimit";

    /// <summary>
    /// 召回行军标题
    /// </summary>
    public const string MarchRecallTitle = "MarchRecallTitle";

    /// <summary>
    /// 召回行军
    /// </summary>
    public const string MarchRecallMsg = "MarchRecallMsg";

    /// <summary>
    /// 道具不足提示
    /// </summary>
    public const string LackAmmoMsg = "LackAmmoMsg";

    /// <summary>
    /// 增加弹药成功
    /// </summary>
    public const string AddAmmoSucceed = "AddAmmoSucceed";

    /// <summary>
    /// 打造加速时间DAY          时
    /// </summary>
    public const string TrainSpeedUpTip = "TrainSpeedUpTip";


    /// <summary>
    /// 训练完成
    /// </summary>
    public const string TrainCompleteTip = "TrainCompleteTip";


    /// <summary>
    /// 获得
    /// </summary>
    public const string TrainGainArmyTip = "TrainGainArmyTip";

    /// <summary>
    /// 使用资源达到加速时间
    /// </summary>
    public const string SpeedUpResTitle = "SpeedUpResTitle";

    /// <summary>
    /// 使用资源达到加速时间显示
    /// </summary>
    public const string SpeedUpResInfo = "SpeedUpResInfo";

    /// <summary>
    /// 使用加速道具提示建造完成
    /// </summary>
    public const string SpeedUpBuildComplete = "SpeedUpBuildComplete";

    /// <summary>
    /// 使用加速道具提示升级完成
    /// </summary>
    public const string SpeedUpLevelUpComplete = "SpeedUpLevelUpComplete";

    /// <summary>
    /// 使用加速道具提示拆除完成
    /// </summary>
    public const string SpeedUpDestroyComplete = "SpeedUpDestroyComplete";

    /// <summary>
    /// 增加产量完成
    /// </summary>
    public const string IncreaseComplete = "IncreaseComplete";

    /// <summary>
    /// 出征按钮描述
    /// </summary>
    public const string TroopBtnEnterMap = "TroopBtnEnterMap";

    /// <summary>
    /// 没有空闲部队
    /// </summary>
    public const string TroopNoneIdleArmy = "TroopNoneIdleArmy";

    /// <summary>
    /// 重伤部队
    /// </summary>
    public const string TroopHurtArmy = "TroopHurtArmy";

    /// <summary>
    /// 城市队列
    /// </summary>
    public const string TroopTroopQueue = "TroopTroopQueue";

    /// <summary>
    /// 设置队列上限
    /// </summary>
    public const string TroopSetQueue = "TroopSetQueue";

    /// <summary>
    /// 队列一经设置将不能更改
    /// </summary>
    public const string TroopSetQueueTip = "TroopSetQueueTip";


    /// <summary>
    /// 当前队列没有部队
    /// </summary>
    public const string TroopNoneArmy = "TroopNoneArmy";

    /// <summary>
    /// 部队消灭提示
    /// </summary>
    public const string TroopKill = "TroopKill";

    /// <summary>
    /// 驻防部队
    /// </summary>
    public const string TroopReinforce = "TroopReinforce";

    /// <summary>
    /// 放弃回城标题
    /// </summary>
    public const string TroopAbandon = "TroopAbandon";

    /// <summary>
    /// 放弃回城确认文本
    /// </summary>
    public const string TroopAbandonSet = "TroopAbandonSet";

    /// <summary>
    /// 侦察位置
    /// </summary>
    public const string MapSpyPos = "MapSpyPos";

    /// <summary>
    /// 侦察消耗
    /// </summary>
    public const string MapSpyCost = "MapSpyCost";

    /// <summary>
    /// 侦查消耗文字提示
    /// </summary>
    public const string MapSpyTime = "MapSpyTime";

    /// <summary>
    /// 移城提示
    /// </summary>
    public const string MapMoveCityMsg = "MapMoveCityMsg";

    /// <summary>
    /// 修改建筑位置成功
    /// </summary>
    public const string BuildChangePosSuccess = "BuildChangePosSuccess";


    /// <summary>
    /// 在线奖励提示
    /// </summary>
    public const string OnlineRewardTip = "OnlineRewardTip";

    /// <summary>
    /// 天数显示
    /// </summary>
    public const string DayNum = "DayNum";


    /// <summary>
    /// 使用物品缩短时间
    /// </summary>
    public const string UseIncreaseItemTip = "UseIncreaseItemTip";

    /// <summary>
    /// 解锁地块需求计算值
    /// </summary>
    public const string UnlockGridWinTip = "UnlockGridWinTip";

    /// <summary>
    /// 王座需要等级限制提示
    /// </summary>
    public const string NeedCastleLevel = "NeedCastleLevel";

    /// <summary>
    /// 王座需要等级限制提示
    /// </summary>
    public const string NeedAgeLevel = "NeedAgeLevel";

    /// <summary>
    /// 解锁地块弹板标题
    /// </summary>
    public const string UnlockGridTitle = "UnlockGridTitle";

    /// <summary>
    /// 解锁地块弹板按钮文本
    /// </summary>
    public const string UnlockGridBtnMsg = "UnlockGridBtnMsg";


    /// <summary>
    /// 行军目的地描述
    /// </summary>
    public const string MapBattleQueueCollecting = "MapBattleQueueCollecting";

    /// <summary>
    /// 行军目的地描述
    /// </summary>
    public const string MapBattleQueueTarget = "MapBattleQueueTarget";

    /// <summary>
    /// 查看当前队列
    /// </summary>
    public const string MapBattleQueueLookOver = "MapBattleQueueLookOver";

    /// <summary>
    /// 行军方式设置错误
    /// </summary>
    public const string ChooseBattlePostionWrong = "ChooseBattlePostionWrong";

    /// <summary>
    /// 未指定出征军队
    /// </summary>
    public const string ChooseBattlePostionNotFound = "ChooseBattlePostionNotFound";

    /// <summary>
    /// The value must match the first column of the translation table exactly, case included,
    /// because the lookup compares the whole string; a typo here yields no text rather than a
    /// compile error.
    /// </summary>
    public const string NotChooseBattlePostion = "NotChooseBattlePostion";

    /// <summary>
    /// 小时
    /// </summary>
    public const string Hour = "Hour";

    /// <summary>
    /// 分钟
    /// </summary>
    public const string Minute = "Minute";

    /// <summary>
    /// 前，用处：如1分钟前
    /// </summary>
    public const string Ago = "Ago";

    /// <summary>
    /// 天
    /// </summary>
    public const string Day = "Day";

    /// <summary>
    /// 联盟建筑升级
    /// </summary>
    public const string AllianceBaseLevelUp = "AllianceBaseLevelUp";

    /// <summary>
    /// 建造被拆除
    /// </summary>
    public const string AllianceBuildDestroyed = "AllianceBuildDestroyed";

    /// <summary>
    /// 联盟建筑提示信息1
    /// </summary>
    public const string AllianceBuildTip1 = "AllianceBuildTip1";

    /// <summary>
    /// 联盟建筑提示信息2
    /// </summary>
    public const string AllianceBuildTip2 = "AllianceBuildTip2";

    /// <summary>
    /// 联盟建筑提示信息3
    /// </summary>
    public const string AllianceBuildTip3 = "AllianceBuildTip3";

    /// <summary>
    /// 未存入任何资源
    /// </summary>
    public const string NotStoreRes = "NotStoreRes";

    /// <summary>
    /// 每日领取完成
    /// </summary>
    public const string DrawDepotDailyComplete = "DrawDepotDailyComplete";

    /// <summary>
    /// 联盟仓库贡献值
    /// </summary>
    public const string AllianceStorageNum = "AllianceStorageNum";

    /// <summary>
    /// 联盟总资源
    /// </summary>
    public const string AllianceResourceAllNum = "AllianceResourceAllNum";

    /// <summary>
    /// 联盟仓库弹板提示文本
    /// </summary>
    public const string AllianceStorageViewTip = "AllianceStorageViewTip";

    /// <summary>
    /// 拆除完成
    /// </summary>
    public const string DestoryComplete = "DestoryComplete";

    /// <summary>
    /// 建造完成
    /// </summary>
    public const string ConstructionComplete = "ConstructionComplete";

    /// <summary>
    /// 升级完成
    /// </summary>
    public const string LevelComplete = "LevelComplete";

    /// <summary>
    /// 王座防御
    /// </summary>
    public const string AddCityDefence = "AddCityDefence";



    /// <summary>
    /// 合成完成
    /// </summary>
    public const string CompoundWinTip = "CompoundWinTip";

    /// <summary>
    /// 迁城成功
    /// </summary>
    public const string MapMoveCitySuccess = "MapMoveCitySuccess";

    /// <summary>
    /// 黑土地迁城给提示
    /// </summary>
    public const string MapCityExile = "MapCityExile";

     /// <summary>
    /// 黑土地迁城给提示
    /// </summary>
    public const string MapCityExileMsg = "MapCityExileMsg";
    

    /// <summary>
    /// 重建要塞成功
    /// </summary>
    public const string MapRebuildCitySuccess = "MapRebuildCitySuccess";

    /// <summary>
    /// 集结目标前缀
    /// </summary>
    public const string MassTarget = "MassTarget";

    /// <summary>
    /// 新
    /// </summary>
    public const string New = "New";

    /// <summary>
    /// 等级达到某等级，用于提示
    /// </summary>
    public const string LevelCompleteTo = "LevelCompleteTo";
    /// <summary>
    /// 转移建筑位置提示
    /// </summary>
    public const string BuildChangePos1 = "BuildChangePos1";
    /// <summary>
    /// Paired with BuildChangePos1; the two keys are separate rows, so each needs its own entry in
    /// every language.
    /// </summary>
    public const string BuildChangePos2 = "BuildChangePos2";

    /// <summary>
    /// 未解锁不能跳转
    /// </summary>
    public const string JumpGridIll = "JumpGridIll";

    /// <summary>
    /// 仓库代存资源
    /// </summary>
    public const string WarehouseStoreRes = "WarehouseStoreRes";

    /// <summary>
    /// 仓库代存详情
    /// </summary>
    public const string WarehouseStoreDestail = "WarehouseStoreDestail";

    /// <summary>
    /// 操作资源
    /// </summary>
    public const string WarehouseOperateRes = "WarehouseOperateRes";

    /// <summary>
    /// 网络掉线提示
    /// </summary>
    public const string Disconnect = "Disconnect";

    /// <summary>
    /// 重连错误
    /// </summary>
    public const string Reconnect = "Reconnect";

    /// <summary>
    /// 重连错误
    /// </summary>
    public const string TitleVersionLow = "TitleVersionLow";

    /// <summary>
    /// VersionLow
    /// </summary>
    public const string MsgVersionLow = "MsgVersionLow";

  
    /// <summary>
    /// BtnVersionLow
    /// </summary>
    public const string BtnVersionLow = "BtnVersionLow";

    /// <summary>
    /// 本地推送标题
    /// </summary>
    public const string Notification_Title = "Notification_Title";

    /// <summary>
    /// 本地推送内容
    /// </summary>
    public const string Notification_Content = "Notification_Content";


    /// <summary>
    /// 活动开启推送提示
    /// </summary>
    public const string Activity_LocalNotifation_Tip = "Activity_LocalNotifation_Tip";


    /// <summary>
    /// 活动开启推送提示
    /// </summary>
    public const string Protect_Attack_LocalNotifation_Tip = "Protect_Attack_LocalNotifation_Tip";

    /// <summary>
    /// 箭塔升级限制提示
    /// </summary>
    public const string TowerLockTips = "TowerLockTips";

    /// <summary>
    /// 技术中心闲置炮塔详细描述
    /// </summary>
    public const string TechnologyIdlePaoInfo = "TechnologyIdlePaoInfo";

    /// <summary>
    /// 箭塔闲置炮塔详细描述
    /// </summary>
    public const string ArrowIdlePaoInfo = "ArrowIdlePaoInfo";

    /// <summary>
    /// 小地图不可采集区域描述
    /// </summary>
    public const string MiniMapResourceRegion = "MiniMapResourceRegion";

    /// <summary>
    /// 联盟建筑信息
    /// </summary>
    public const string AlliBuildLevelUpTip1 = "AlliBuildLevelUpTip1";

    /// <summary>
    /// 联盟建筑-名称
    /// </summary>
    public const string BuildDesTitle = "BuildDesTitle";


    /// <summary>
    /// 军队撤回成功
    /// </summary>
    public const string AlliBuildArmyRepatriateSucceed = "AlliBuildArmyRepatriateSucceed";

    /// <summary>
    /// 军队撤回成功
    /// </summary>
    public const string AlliBuildArmyRecallSucceed = "AlliBuildArmyRecallSucceed";

    /// <summary>
    /// 拆除建筑二次确认
    /// </summary>
    public const string DestoryAlliBuildConfirm = "DestoryAlliBuildConfirm";

    /// <summary>
    /// 拆除建筑
    /// </summary>
    public const string DestoryAlliBuildTip = "DestoryAlliBuildTip";

    /// <summary>
    /// 将军
    /// </summary>
    public const string Captain = "Captain";

    /// <summary>
    /// 部队
    /// </summary>
    public const string ArmyNum = "ArmyNum";

    /// <summary>
    /// 增加建筑值
    /// </summary>
    public const string BuildValmue = "BuildValmue";

    /// <summary>
    /// 维修中……
    /// </summary>
    public const string Repairing = "Repairing";

    /// <summary>
    /// 建筑耐久度
    /// </summary>
    public const string BuildHp = "BuildHp";

    /// <summary>
    /// 详细信息标题
    /// </summary>
    public const string AllianceParticulars = "AllianceParticulars";

    /// <summary>
    /// 联盟仓储描述
    /// </summary>
    public const string AllianceStorageDes = "AllianceStorageDes";


    /// <summary>
    /// 商会职能描述
    /// </summary>
    public const string CofCDesc = "CofCDesc";

    /// <summary>
    /// 联盟仓储发送消息
    /// </summary>
    public const string AllianceResource_Send = "AllianceResource_Send";

    /// <summary>
    /// 加入联盟建筑提示
    /// </summary>
    public const string JoinAlliBuild = "JoinAlliBuild";

    /// <summary>
    /// 加入联盟建筑进攻提示
    /// </summary>
    public const string JoinAlliBuildAttack = "JoinAlliBuildAttack";

    /// <summary>
    /// 加入联盟建筑摧毁提示
    /// </summary>
    public const string JoinAlliBuildDestroy = "JoinAlliBuildDestroy";

    /// <summary>
    /// 敌方占领中
    /// </summary>
    public const string EnemyOccupy = "EnemyOccupy";

    /// <summary>
    /// 升级解锁内容
    /// </summary>
    public const string LevelUpUnLock = "LevelUpUnLock";

    /// <summary>
    /// 升级需求描述
    /// </summary>
    public const string LevelUpCondition = "LevelUpCondition";

    /// <summary>
    /// 商会信息提示文本
    /// </summary>
    public const string CofCMsg = "CofCMsg";

    /// <summary>
    /// 耐久度
    /// </summary>
    public const string CofCDurability = "CofCDurability";


    /// <summary>
    /// 移动次数
    /// </summary>
    public const string Building_Count = "Building_Count";

    /// <summary>
    /// 联盟春村资源文本
    /// </summary>
    public const string AllianceResourceNum = "AllianceResourceNum";


    /// <summary>
    /// 联盟存储
    /// </summary>
    public const string AllianceStorageing = "AllianceStorageing";

    /// <summary>
    /// 仓储利息提示
    /// </summary>      
    public const string WarehouseInterestTip = "WarehouseInterestTip";

    /// <summary>
    /// 仓储利息
    /// </summary>
    public const string WarehouseInterest = "WarehouseInterest";

    /// <summary>
    /// 累计文本提示
    /// </summary>
    public const string AllCount = "AllCount";

    /// <summary>
    /// 今天
    /// </summary>
    public const string TadayCount = "TadayCount";

    /// <summary>
    /// 仓储叛变内容
    /// </summary>
    public const string StoreIllTip1 = "StoreIllTip1";

    /// <summary>
    /// 仓储叛变内容
    /// </summary>
    public const string StoreIllTip = "StoreIllTip";

    /// <summary>
    /// 建筑移动操作提示
    /// </summary>
    public const string BuildChangePosTip = "BuildChangePosTip";

    /// <summary>
    /// 购买洞不足
    /// </summary>
    public const string BuyLackProperty = "BuyLackProperty";

    /// <summary>
    /// 出征确认提示标题
    /// </summary>
    public const string TipTile = "TipTile";

    /// <summary>
    /// 进攻提示通用文本
    /// </summary>
    public const string HitBuy = "HitBuy";

    /// <summary>
    /// Wood, Stone and Iron are plain resource names; the key equals the constant name, so renaming
    /// the constant is harmless but editing the string breaks every language at once.
    /// </summary>
    public const string Wood = "Wood";

    public const string Stone = "Stone";

    public const string Iron = "Iron";

    /// <summary>
    /// 医馆弹板标题
    /// </summary>
    public const string HospitalInfoTitle = "HospitalInfoTitle";


    

    /// <summary>
    /// 医馆弹板标题
    /// </summary>
    public const string HospitalInfoName = "HospitalInfoName";

    /// <summary>
    /// 医馆弹板另一个标题
    /// </summary>
    public const string HospitalInfoOTitle = "HospitalInfoOTitle";

    /// <summary>
    /// 医馆弹板信息
    /// </summary>
    public const string HospitalInfoContent = "HospitalInfoContent";

    /// <summary>
    /// 医馆弹板信息
    /// </summary>
    public const string HospitalInfoDesc = "HospitalInfoDesc";


    /// <summary>
    /// 联盟建筑
    /// </summary>
    public const string AllianceBuildName = "AllianceBuildName";

    
    /// <summary>
    /// 删除消息此以后提醒
    /// </summary>
    public const string SystemInfoDeleteMsg = "SystemInfoDeleteMsg";

    /// <summary>
    /// 删除消息此以后提醒
    /// </summary>
    public const string SystemInfoDeleteMsg2 = "SystemInfoDeleteMsg2";

    /// <summary>
    /// 新系统消息
    /// </summary>
    public const string SystemInfoRecvMsg = "SystemInfoRecvMsg";


    /// <summary>
    /// 消息内容是
    /// </summary>
    public const string SystemInfoTitle = "SystemInfoTitle";

    /// <summary>
    /// 库存名字
    /// </summary>
    public const string BackPackName = "BackPackName";

    /// <summary>
    /// 警告
    /// </summary>
    public const string Warning = "Warning";

    /// <summary>
    /// 王座附近的土地不足
    /// </summary>
    public const string MapBuildGridNotEnough = "MapBuildGridNotEnough";

    /// <summary>
    /// 不能在黑土地建造
    /// </summary>
    public const string MapBuildGridBlackLand = "MapBuildGridBlackLand";

    /// <summary>
    /// 需要选择出征部队
    /// </summary>
    public const string MapBuildInTerritoryRange = "MapBuildInTerritoryRange";

    /// <summary>
    /// 黑土地描述
    /// </summary>
    public const string MapBlackLandTitle = "MapBlackLandTitle";

    /// <summary>
    /// 小地图领土范围描述
    /// </summary>
    public const string MiniMapTerritoryRange = "MiniMapTerritoryRange";
    
    /// <summary>
    /// 小地图分布资源描述
    /// </summary>
    public const string MiniMapDistributeRessources = "MiniMapDistributeRessources";
    
    /// <summary>
    /// 小地图当前位置描述
    /// </summary>
    public const string MiniMapCurrentLocation = "MiniMapCurrentLocation";
    
    /// <summary>
    /// 世界地图标题
    /// </summary>
    public const string WorldMapTitle = "WorldMapTitle";
    
    /// <summary>
    /// 隐藏队列文本提示
    /// </summary>
    public const string BattleQueueHide = "BattleQueueHide";

    /// <summary>
    /// 当前集结人数操作提示
    /// </summary>
    public const string MassArmyLimitTip = "MassArmyLimitTip";

    /// <summary>
    /// 集结队伍不够提示
    /// </summary>
    public const string MassTeamLimitTip = "MassTeamLimitTip";

    /// <summary>
    /// 集结队伍已满提示
    /// </summary>
    public const string MassMyTeamLimitTip = "MassMyTeamLimitTip";

    /// <summary>
    /// 集结队伍解散提示
    /// </summary>
    public const string MassDissolveTip = "MassDissolveTip";

    /// <summary>
    /// 合成界面title
    /// </summary>
    public const string ItemCompoundTitle1 = "ItemCompoundTitle1";

    /// <summary>
    /// 合成界面 合成石id
    /// </summary>
    public const string ItemCompoundTitle2 = "ItemCompoundTitle2";

    /// <summary>
    /// 合成界面材料足够时显示
    /// </summary>
    public const string CompoundEnoughTip = "CompoundEnoughTip";


    /// <summary>
    /// 一键合成宝石按钮显示
    /// </summary>
    public const string GemStoneCompose = "GemStoneCompose";

    /// <summary>
    /// 物品详细弹版名称
    /// </summary>
    public const string PropDetails = "PropDetails";

    /// <summary>
    /// 使用物品时候的话倾
    /// </summary>
    public const string UseViewTitle = "UseViewTitle";

    /// <summary>
    /// 使用物品弹出面板文本提示
    /// </summary>
    public const string UseItemMsg = "UseItemMsg";

    /// <summary>
    /// 账号设置界面title
    /// </summary>
    public const string AccountSettingTitle = "AccountSettingTitle";

    /// <summary>
    /// 账号设置绑定方式
    /// </summary>
    public const string Account_setting_bind_tip = "Account_setting_bind_tip";

    /// <summary>
    /// 账号设置切换帐户显示
    /// </summary>
    public const string Account_setting_swich_account = "Account_setting_swich_account";

    /// <summary>
    /// 账号设置开始新游戏按钮显示
    /// </summary>
    public const string Account_setting_newgame_btn = "Account_setting_newgame_btn";


    /// <summary>
    /// 账号设置开始新游戏按钮显示
    /// </summary>
    public const string Account_setting_newgame_tip = "Account_setting_newgame_tip";

    /// <summary>
    /// 王座等级
    /// </summary>
    public const string CastleLevelDes = "CastleLevelDes";

    /// <summary>
    /// 账号绑定信息
    /// </summary>
    public const string SettingBindAccount = "SettingBindAccount";

    /// <summary>
    /// 查找游戏进度
    /// </summary>
    public const string Find_Game_Progress = "Find_Game_Progress";

    /// <summary>
    /// 玩家名
    /// </summary>
    public const string Player_Name = "Player_Name";

    /// <summary>
    /// 玩家等级
    /// </summary>
    public const string Player_Level = "Player_Level";

    /// <summary>
    /// 账号切换警告语
    /// </summary>
    public const string Account_Switch_Tip = "Account_Switch_Tip";

    /// <summary>
    /// 账户切换未绑定警告语
    /// </summary>
    public const string Swich_Account_Unbingd_Warning = "Swich_Account_Unbingd_Warning";

    /// <summary>
    /// 王座天赋
    /// </summary>
    public const string Thane_Talent = "Thane_Talent";

    /// <summary>
    /// 玩家权力文本
    /// </summary>
    public const string Power = "Power";

    /// <summary>
    /// 玩家领袖文本
    /// </summary>
    public const string Leader = "Leader";

    /// <summary>
    /// 头像修改
    /// </summary>
    public const string  Change_Icon = "Change_Icon";

    /// <summary>
    /// 当前头像
    /// </summary>
    public const string Current_Icon = "Current_Icon";

    /// <summary>
    /// 选择头像
    /// </summary>
    public const string Select_Icon = "Select_Icon";

    /// <summary>
    /// 玩家修改头像界面上传照片按钮
    /// </summary>
    public const string UpLoad_Photo = "UpLoad_Photo";

    /// <summary>
    /// 上传照片冷却时间
    /// </summary>
    public const string UpLoad_CoolDown_Tip = "UpLoad_CoolDown_Tip";

    /// <summary>
    /// 上传照片冷却时间
    /// </summary>
    public const string UpLoading_Wait = "UpLoading_Wait";

    /// <summary>
    /// 上传照片成功
    /// </summary>
    public const string UpLoading_Photo_Suc = "UpLoading_Photo_Suc";

    /// <summary>
    /// 原地自定义建筑弹提示
    /// </summary>
    public const string ChangeLanguageMsg = "ChangeLanguageMsg";
    /// <summary>
    /// Being const, this string is copied into each calling assembly at compile time; changing the
    /// value needs a rebuild of every caller.
    /// </summary>
    public const string CofCNotMarket = "CofCNotMarket";
    
    /// <summary>
    /// 出征达到上限
    /// </summary>
    public const string MarchLimitTip = "MarchLimitTip";
    
    /// <summary>
    /// 联盟建筑弹板部队数量文本
    /// </summary>
    public const string MapBattleQueueMore = "MapBattleQueueMore";
    
    /// <summary>
    /// 英雄技能冷却结束
    /// </summary>
    public const string LoardSkillCDComplete = "LoardSkillCDComplete";
    
    /// <summary>
    /// 紧急增兵锻造完成
    /// </summary>
    public const string PushTrainComplete = "PushTrainComplete";
    
    /// <summary>
    /// 祭坛升级完成
    /// </summary>
    public const string LevelUpComplete = "LevelUpComplete";
    
    /// <summary>
    /// 前去充值
    /// </summary>
    public const string GoRecharge = "GoRecharge";
    
    /// <summary>
    /// 建造完成
    /// </summary>
    public const string TrainComplete = "TrainComplete";
    
    /// <summary>
    /// 切换语言成功
    /// </summary>
    public const string ChangeLanguageSuccess = "ChangeLanguageSuccess";
    
    /// <summary>
    /// 行营操作过于频繁
    /// </summary>
    public const string MoveCityError = "MoveCityError";

    /// <summary>
    /// 图片上传失败
    /// </summary>
    public const string UploadPhotoFail = "UploadPhotoFail";
    
    /// <summary>
    /// 游戏版本不符
    /// </summary>
    public const string BattleVersionError = "BattleVersionError";
    
    /// <summary>
    /// 联盟无法帮助你建造
    /// </summary>
    public const string AllianceHelpTip = "AllianceHelpTip";
    
    /// <summary>
    /// 世界名称
    /// </summary>
    public const string KingdomName = "KingdomName";
    
    /// <summary>
    /// 赠送将军二级确认提示
    /// </summary>
    public const string GiveAwayHero = "GiveAwayHero";
    
    /// <summary>
    /// 黑土地迁城需求提示
    /// </summary>
    public const string MoveCityBlackLimit = "MoveCityBlackLimit";
    
    /// <summary>
    /// 已经达到时代最高
    /// </summary>
    public const string CurAgeMaxTip = "CurAgeMaxTip";
    
    /// <summary>
    /// 复制
    /// </summary>
    public const string CopyPop = "CopyPop";
    
    /// <summary>
    /// 核弹研究中
    /// </summary>
    public const string NuclearsiloResearch = "NuclearsiloResearch";
    
    /// <summary>
    /// 核弹研究中
    /// </summary>
    public const string NuclearsiloLock = "NuclearsiloLock";
    
    /// <summary>
    /// 核弹发射提示
    /// </summary>
    public const string NuclearsiloLaunchTip = "NuclearsiloLaunchTip";
    
    /// <summary>
    /// 核弹发射错误
    /// </summary>
    public const string NuclearsiloLaunchError = "NuclearsiloLaunchError";
    
    /// <summary>
    /// 服务器爆满
    /// </summary>
    public const string  ServerOverflow = "ServerOverflow";
    
    /// <summary>
    /// 战报获取失败
    /// </summary>
    public const string GainBattleRecordFail = "GainBattleRecordFail";
    
    /// <summary>
    /// 分享市场联盟建筑
    /// </summary>
    public const string MarketAllianceBuild = "MarketAllianceBuild";
    
    /// <summary>
    /// 行军事件-去程描述(标记)
    /// </summary>
    public const string MarchEventFward = "MarchEventFward";
    
    /// <summary>
    /// 行军事件-回程描述(标记)
    /// </summary>
    public const string MarchEventBack = "MarchEventBack";
    
    /// <summary>
    /// 行军队列弹版
    /// </summary>
    public const string MapArmyDialog = "MapArmyDialog";
    
    /// <summary>
    /// 行营操作过于频繁
    /// </summary>
    public const string GainPhotoFail = "GainPhotoFail";
    
    /// <summary>
    /// 王座已升至最高等级(保持)
    /// </summary>
    public const string CastleUpToEndTip = "CastleUpToEndTip";
    
    /// <summary>
    /// 加载中Tips
    /// </summary>
    public const string LoadingTips = "LoadingTips_{0}";

    /// <summary>
    /// 重连中的tips
    /// </summary>
    public const string ReconnectTip = "ReconnectTip";

    /// <summary>
    /// 被挤下线提示语
    /// </summary>
    public const string OnlineKickedTip = "OnlineKickedTip";

    /// <summary>
    /// 被挤下线确认按钮
    /// </summary>
    public const string OnlineKickedBtn = "OnlineKickedBtn";

    /// <summary>
    /// 休战期
    /// </summary>
    public const string TrucePhase = "TrucePhase";

    /// <summary>
    /// 战斗期
    /// </summary>
    public const string FightPhase = "FightPhase";

    /// <summary>
    /// 收益期
    /// </summary>
    public const string EarningsPhase = "EarningsPhase";

    /// <summary>
    /// 被占领
    /// </summary>
    public const string BeOccupy = "BeOccupy";

    /// <summary>
    /// 小时
    /// </summary>
    public const string HourNum = "HourNum";

    /// <summary>
    /// 分钟
    /// </summary>
    public const string MinuteNum = "MinuteNum";

    /// <summary>
    /// 倒计时{0}
    /// </summary>
    public const string Countdown = "倒计时{0}";

    /// <summary>
    /// 第一领地报名时间 {0}
    /// </summary>
    public const string RoyalCitySignUpTime1 = "RoyalCitySignUpTime1";

    /// <summary>
    /// 第一领地战斗时间 {0}
    /// </summary>
    public const string RoyalCityFightTime1 = "RoyalCityFightTime1";

    /// <summary>
    /// 领土倒计时1 倒计时{0}
    /// </summary>
    public const string DistributionCountdown1 = "DistributionCountdown1";

    /// <summary>
    /// 怪物数量
    /// </summary>
    public const string MonsterAmount = "MonsterAmount";

    /// <summary>
    /// 怪物剩余
    /// </summary>
    public const string MonsterRemain = "MonsterRemain";

    /// <summary>
    /// 正在建设
    /// </summary>
    public const string ConstructCount = "ConstructCount";

    /// <summary>
    /// 升至{0}级
    /// </summary>
    public const string LevelUpTo = "LevelUpTo";

    /// <summary>
    /// 建造连锁奖
    /// </summary>
    public const string ChainBonus = "ChainBonus";

    /// <summary>
    /// 需要建筑等级
    /// 临时用
    /// </summary>
    public const string NeedBuildLevelTip = "NeedBuildLevelTip";

    /// <summary>
    /// 建造需要时代2
    /// </summary>
    public const string ConstructNeedAge2 = "ConstructNeedAge2";

    /// <summary>
    /// 正在建造
    /// </summary>
    public const string BuildConstructing = "BuildConstructing";

    /// <summary>
    /// 升级中
    /// </summary>
    public const string BuildUpgradeing = "BuildUpgradeing";

    /// <summary>
    /// 拆除完成
    /// </summary>
    public const string BuildDestroying = "BuildDestroying";

    /// <summary>
    /// 当前最多可打造的兵种
    /// </summary>
    public const string TrainNeedAgeLevel = "TrainNeedAgeLevel";

    /// <summary>
    /// 打造数量
    /// </summary>
    public const string TrainVolume = "TrainVolume";

    /// <summary>
    /// 已拥有部队
    /// </summary>
    public const string TrainHaveArmy = "TrainHaveArmy";

    /// <summary>
    /// 打造上限
    /// </summary>
    public const string TrainLimit = "TrainLimit";

    /// <summary>
    /// 快速再造
    /// </summary>
    public const string TrainQuick = "TrainQuick";

    /// <summary>
    /// 类型
    /// </summary>
    public const string ArmyType = "ArmyType";

    /// <summary>
    /// 战报
    /// </summary>
    public const string WarReport = "WarReport";

    /// <summary>
    /// 信息
    /// </summary>
    public const string Info = "Info";

    /// <summary>
    /// 好友
    /// </summary>
    public const string FriendInfo = "FriendInfo";

    /// <summary>
    /// 好友
    /// </summary>
    public const string Friend = "Friend";

    /// <summary>
    /// 军事
    /// </summary>
    public const string Military = "Military";

    /// <summary>
    /// 等级增加
    /// </summary>
    public const string BuildQuicklabel = "BuildQuicklabel";

    /// <summary>
    /// 更多信息
    /// </summary>
    public const string BuildMoreInfo = "BuildMoreInfo";

    /// <summary>
    /// 改变位置
    /// </summary>
    public const string BuildChangePos = "BuildChangePos";

    /// <summary>
    /// 删除
    /// </summary>
    public const string BuildDelete = "BuildDelete";

    /// <summary>
    /// Holds the confirmation text for deleting a building and pairs with BuildDelete, the button
    /// label.
    /// </summary>
    public const string BuildDeleteMsg = "BuildDeleteMsg";

    /// <summary>
    /// 时代
    /// </summary>
    public const string Age = "Age";

    /// <summary>
    /// 等级
    /// </summary>
    public const string Level = "Level";

    /// <summary>
    /// 跳过
    /// </summary>
    public const string Skip = "Skip";

    /// <summary>
    /// 免费
    /// </summary>
    public const string Free = "Free";

    /// <summary>
    /// 加速
    /// </summary>
    public const string SpeedUp = "SpeedUp";

    /// <summary>
    /// 详细战斗
    /// </summary>
    public const string BattleDetail = "BattleDetail";

    /// <summary>
    /// 举例
    /// </summary>
    public const string Example = "Example";

    /// <summary>
    /// Used alongside Die, Hurt and Revival as one set of report column labels; all four need rows
    /// in each language.
    /// </summary>
    public const string Dispatch = "Dispatch";

    /// <summary>
    /// 死亡数
    /// </summary>
    public const string Die = "Die";

    /// <summary>
    /// 受伤数
    /// </summary>
    public const string Hurt = "Hurt";

    /// <summary>
    /// Completes the Dispatch, Die and Hurt set of report labels.
    /// </summary>
    public const string Revival = "Revival";

    /// <summary>
    /// 战利品
    /// </summary>
    public const string GetReward = "GetReward";

    /// <summary>
    /// 抵御防卫
    /// </summary>
    public const string ResistReward = "ResistReward";

    /// <summary>
    /// 抢夺掠取
    /// </summary>
    public const string HeistResource = "HeistResource";

    /// <summary>
    /// 失去的
    /// </summary>
    public const string LoseResource = "LoseResource";

    /// <summary>
    /// 建筑数量达到上限
    /// </summary>
    public const string BuildingCountLimit = "BuildingCountLimit";

    /// <summary>
    /// 未解锁
    /// </summary>
    public const string NotUnlock = "NotUnlock";

    /// <summary>
    /// 刷新前往
    /// </summary>
    public const string GetMoreres = "GetMoreres";

    /// <summary>
    /// 立即升级
    /// </summary>
    public const string UpgradeNow = "UpgradeNow";

    /// <summary>
    /// 升级
    /// </summary>
    public const string Upgrade = "Upgrade";

    /// <summary>
    /// 拆除
    /// </summary>
    public const string Delete = "Delete";

    /// <summary>
    /// 升级中
    /// </summary>
    public const string Upgrading = "Upgrading";

    /// <summary>
    /// 医馆弹板标题
    /// </summary>  
    public const string HospitalTitle = "HospitalTitle";

    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalTotalNum = "HospitalTotalNum";

    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalHurtNum = "HospitalHurtNum";
    
    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalCureMsg = "HospitalCureMsg";
    
    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalCureTime = "HospitalCureTime";
    
    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalCureTip = "HospitalCureTip";
    
    /// <summary>
    /// 医馆弹板文字
    /// </summary>
    public const string HospitalImmedCure = "HospitalImmedCure";
    
    /// <summary>
    /// 自动治疗
    /// </summary>
    public const string HospitalAutoCure = "HospitalAutoCure";

    /// <summary>
    /// 全体治疗
    /// </summary>
    public const string HospitalAllCure = "HospitalAllCure";

    /// <summary>
    /// 重伤部队
    /// </summary>
    public const string HospitalHurtArmy = "HospitalHurtArmy";

    /// <summary>
    /// 无重伤士兵
    /// </summary>
    public const string HospitalNoWoundedSoldier = "HospitalNoWoundedSoldier";

    /// <summary>
    /// HospitalCuredMsg, HospitalAllCuredMsg and HospitalRecvSoldierMsg are separate rows; curing
    /// one group and curing all show different texts.
    /// </summary>
    public const string HospitalCuredMsg = "HospitalCuredMsg";

    public const string HospitalAllCuredMsg = "HospitalAllCuredMsg";

    public const string HospitalRecvSoldierMsg = "HospitalRecvSoldierMsg";

    /// <summary>
    /// 副本Selected建筑上显示的军事
    /// </summary>
    public const string MilitaryTip = "MilitaryTip";

    /// <summary>
    /// 科技名称
    /// </summary>
    public const string TechMsg = "TechMsg";

    /// <summary>
    /// 科技解锁描述
    /// </summary>
    public const string TechTip = "TechTip";

    /// <summary>
    /// 最高等级
    /// </summary>
    public const string TechMaxLevel = "TechMaxLevel";

    /// <summary>
    /// 保持科技解锁
    /// </summary>
    public const string TechMaxLevelTip = "TechMaxLevelTip";
        
    /// <summary>
    /// 部队科技属性解锁-类型
    /// </summary>
    public const string TechArmyUnlock  = "TechArmyUnlock";

    /// <summary>
    /// 科技建筑等级限制
    /// </summary>
    public const string TechBuildingLevelLimit = "TechBuildingLevelLimit";
        
    /// <summary>
    /// 科技建筑等级限制（保持用）
    /// </summary>
    public const string TechBuildingLevelLimitTip = "TechBuildingLevelLimitTip";

    /// <summary>
    /// TechHp, TechLoad, TrainMoveSpeed and TechAttack form the fixed attribute labels in the tech
    /// view; each needs its own row.
    /// </summary>
    public const string TechHp = "TechHp";

    /// <summary>
    /// 负载固定显示
    /// </summary>
    public const string TechLoad = "TechLoad";

    /// <summary>
    /// 行军速度固定显示
    /// </summary>
    public const string TrainMoveSpeed = "TrainMoveSpeed";
    
    /// <summary>
    /// Attack counterpart of TechHp.
    /// </summary>
    public const string TechAttack = "TechAttack";

    /// <summary>
    /// 加速时间  时
    /// </summary>
    public const string TechSpeedUpTip = "TechSpeedUpTip";

    /// <summary>
    /// 研究完成
    /// </summary>
    public const string TechUpgradeComplete = "TechUpgradeComplete";

    /// <summary>
    /// 研究完成
    /// </summary>
    public const string TechUpgradeSpeedUp = "TechUpgradeSpeedUp";


    /// <summary>
    /// 立即祈祷弹板
    /// </summary>
    public const string PrayNow = "PrayNow";

    /// <summary>
    /// 今日免费
    /// </summary>
    public const string PrayTodayFreeTimes = "PrayTodayFreeTimes";

    /// <summary>
    /// 阵营建筑解锁选项
    /// </summary>
    public const string PrayUnlockTip = "PrayUnlockTip";

    /// <summary>
    /// 祈祷的回应
    /// </summary>
    public const string PrayResponseTip = "PrayResponseTip";

    /// <summary>
    /// 要塞的耐久度
    /// </summary>
    public const string WallValue = "WallValue";

    /// <summary>
    /// 提示窗的显示
    /// </summary>
    public const string WallNormalMsg = "WallNormalMsg";

    /// <summary>
    /// 燃烧文字警告提示
    /// </summary>
    public const string WallOutFire = "WallOutFire";

    /// <summary>
    /// 耐久度的控制栏
    /// </summary>
    public const string WallBurningTime = "WallBurningTime";

    /// <summary>
    /// 显示所有减免耐久值的时间
    /// </summary>
    public const string WallBurningSpeed = "WallBurningSpeed";

    /// <summary>
    /// 耐久度
    /// </summary>
    public const string WallBurningSpeedValue = "WallBurningSpeedValue";

    /// <summary>
    /// 耐久度
    /// </summary>
    public const string WallNoFireMsg = "WallNoFireMsg";

    /// <summary>
    /// 要塞修理栏
    /// </summary>
    public const string WallRepair = "WallRepair";
    
    /// <summary>
    /// 要塞修理弹板的提示
    /// </summary>
    public const string WallRepairMsg = "WallRepairMsg";
    
    /// <summary>
    /// 要塞修理完毕的提示
    /// </summary>
    public const string WallRepairTime = "WallRepairTime";
    
    /// <summary>
    /// 要塞修理进度
    /// </summary>
    public const string WallRepairCooling = "WallRepairCooling";

    /// <summary>
    /// 需求攻击力
    /// </summary>
    public const string MonsterNeedAttack = "MonsterNeedAttack";

    /// <summary>
    /// 首破奖励
    /// </summary>
    public const string MonsterFirstReward = "MonsterFirstReward";

    /// <summary>
    /// 首破奖励
    /// </summary>
    public const string MonsterAtkReward = "MonsterAtkReward";

    /// <summary>
    /// 总攻击次数
    /// </summary>
    public const string MonsterAtk = "MonsterAtk";

    /// <summary>
    /// 购买完成
    /// </summary>
    public const string BuyComplted = "BuyComplted";

    /// <summary>
    /// ShopBuyMsg and ShopBuyTip are two rows shown in the same purchase dialog under ShopBuyTitle.
    /// </summary>
    public const string ShopBuyMsg = "ShopBuyMsg";

    public const string ShopBuyTip = "ShopBuyTip";

    /// <summary>
    /// 请求确认
    /// </summary>
    public const string ShopBuyTitle = "ShopBuyTitle";

    /// <summary>
    /// OK and Cancel are generic button labels shared by many dialogs; changing their strings
    /// affects every dialog at once.
    /// </summary>
    public const string OK = "OK";

    public const string Cancel = "Cancel";

    /// <summary>
    /// 保存
    /// </summary>
    public const string Save = "Save";

    /// <summary>
    /// 王爵保护不足
    /// </summary>
    public const string PlayerProtectMsg = "PlayerProtectMsg";

    /// <summary>
    /// 使用
    /// </summary>
    public const string Use = "Use";

    /// <summary>
    /// Package, PropAccFreeTime, PropAccOver and Shop are looked up by the exact string below; keep
    /// each matched to its table row.
    /// </summary>
    public const string Package = "Package";

    /// <summary>
    /// 道具使用加速
    /// </summary>
    public const string PropAccTitle = "PropAccTitle";

    /// <summary>
    /// 使用道具而加速的量
    /// </summary>
    public const string PropAccTime = "PropAccTime";

    /// <summary>
    /// Shown when the speed-up would be free, in contrast to PropAccTime.
    /// </summary>
    public const string PropAccFreeTime = "PropAccFreeTime";

    /// <summary>
    /// Shown once the speed-up covers the whole remaining time.
    /// </summary>
    public const string PropAccOver = "PropAccOver";

    public const string Shop = "Shop";

    /// <summary>
    /// 快速购买缺少的资源
    /// </summary>
    public const string QuickBuyLackRes = "QuickBuyLackRes";

    /// <summary>
    /// 充值界面title
    /// </summary>
    public const string Recharge = "Recharge";

    /// <summary>
    /// 充值时候显示
    /// </summary>
    public const string RechargeGift = "RechargeGift";

    /// <summary>
    /// 充值次数
    /// </summary>
    public const string RechargeMonthCardNum = "RechargeMonthCardNum";

    /// <summary>
    /// 领取奖励文本提示
    /// </summary>
    public const string RechargeMonthCardMsg = "RechargeMonthCardMsg";

    /// <summary>
    /// 充值界面显示
    /// </summary>
    public const string RechargeLimitOne = "RechargeLimitOne";

    /// <summary>
    /// 充值界面显示
    /// </summary>
    public const string RechargeLimitDay = "RechargeLimitDay";

    /// <summary>
    /// 充值界面显示
    /// </summary>
    public const string RechargeHot = "RechargeHot";

    /// <summary>
    /// 已經有很多這樣的道具
    /// </summary>
    public const string MaxPropTip = "MaxPropTip";

    /// <summary>
    /// 剩余时间
    /// </summary>
    public const string RemainTime = "RemainTime";

    /// <summary>
    /// 联盟标题文本
    /// </summary>
    public const string Alliance = "Alliance";

    /// <summary>
    /// 联盟标题文本
    /// </summary>
    public const string AllianceJoin = "AllianceJoin";

    /// <summary>
    /// AllianceJoinMsg0 and AllianceJoinMsg1 differ only by the numeric suffix; both must exist in
    /// the table.
    /// </summary>
    public const string AllianceJoinMsg0 = "AllianceJoinMsg0";

    public const string AllianceJoinMsg1 = "AllianceJoinMsg1";
    
    public const string AllianceSearchMsg = "AllianceSearchMsg";

    public const string AllianceCreate = "AllianceCreate";

    public const string AllianceName = "AllianceName";

    public const string AllianceNameLimit = "AllianceNameLimit";

    /// <summary>
    /// 联盟宣言
    /// </summary>
    public const string AllianceDeclaration = "AllianceDeclaration";

    /// <summary>
    /// 免费创建
    /// </summary>
    public const string AllianceFreeCreate = "AllianceFreeCreate";
    
    public const string AllianceCreateLimit = "AllianceCreateLimit";

    /// <summary>
    /// 联盟信息标题
    /// </summary>
    public const string AllianceInfoTitle = "AllianceInfoTitle";

    /// <summary>
    /// AllianceInfoType is the label, and AllianceInfoType0 and AllianceInfoType1 are the values
    /// shown beside it; the suffixes are part of the key text.
    /// </summary>
    public const string AllianceInfoType = "AllianceInfoType";

    public const string AllianceInfoType0 = "AllianceInfoType0";

    public const string AllianceInfoType1 = "AllianceInfoType1";

    public const string AllianceInfoJoinPower = "AllianceInfoJoinPower";

    public const string AllianceInfoPower = "AllianceInfoPower";

    public const string AllianceInfoNoPower = "AllianceInfoNoPower";

    public const string AllianceInfoApply = "AllianceInfoApply";

    public const string AllianceInfoNoDeclaration = "AllianceInfoNoDeclaration";


    /// <summary>
    /// Leader, deputy and member rank names; each string is a distinct row.
    /// </summary>
    public const string AllianceLeader = "AllianceLeader";

    public const string AllianceDeputyLeader = "AllianceDeputyLeader";

    public const string AllianceMember = "AllianceMember";

    /// <summary>
    /// 贡献值
    /// </summary>
    public const string AllianceContribution = "AllianceContribution";

    public const string AllianceJoinApply = "AllianceJoinApply";

    public const string AllianceApplyMsg = "AllianceApplyMsg";

    public const string AlliancePowerNotEnough = "AlliancePowerNotEnough";

    public const string AllianceApplyTip = "AllianceApplyTip";

    /// <summary>
    /// 联盟福利
    /// </summary>
    public const string AllianceWelfare = "AllianceWelfare";

    /// <summary>
    /// 联盟商店
    /// </summary>
    public const string AllianceShop = "AllianceShop";

    public const string AllianceManage = "AllianceManage";

    public const string AllianceSetDeputyLeader = "AllianceSetDeputyLeader";

    /// <summary>
    /// 禅让
    /// </summary>
    public const string AllianceTransferLeader = "AllianceTransferLeader";

    /// <summary>
    /// 访问
    /// </summary>
    public const string AllianceVisit = "AllianceVisit";

    /// <summary>
    /// 踢除
    /// </summary>
    public const string AllianceKickOut = "AllianceKickOut";

    /// <summary>
    /// 设置普通成员
    /// </summary>
    public const string AllianceSetMember = "AllianceSetMember";

    public const string AllianceReplaceLeader = "AllianceReplaceLeader";

    public const string AllianceQuit = "AllianceQuit";

    public const string AlliancePublicOffer = "AlliancePublicOffer";

    /// <summary>
    ///  战斗力文本
    /// </summary>
    public const string AllianceFightPower = "AllianceFightPower";

    public const string AllianceInvite = "AllianceInvite";

    /// <summary>
    /// 修改名称
    /// </summary>
    public const string AllianceModifyName = "AllianceModifyName";

    /// <summary>
    /// 修改简称
    /// </summary>
    public const string AllianceModifyShortName = "AllianceModifyShortName";

    /// <summary>
    /// 修改宣言
    /// </summary>
    public const string AllianceModifyDeclaration = "AllianceModifyDeclaration";
    
    public const string AllianceModifyLanguage = "AllianceModifyLanguage";

    /// <summary>
    /// 捐献排行榜界面的标题
    /// </summary>
    public const string AllianceDonateRank = "AllianceDonateRank";

    /// <summary>
    /// 退出联盟限制
    /// </summary>
    public const string AllianceQuitLimit = "AllianceQuitLimit";

    /// <summary>
    /// 退出联盟
    /// </summary>
    public const string AllianceQuitResTip = "AllianceQuitResTip";

    /// <summary>
    /// 退出联盟提示文本
    /// </summary>
    public const string AllianceQuitTip = "AllianceQuitTip";

    /// <summary>
    /// 解散联盟提示文本
    /// </summary>
    public const string AllianceDissolveTip = "AllianceDissolveTip";

    /// <summary>
    /// Shown when the short name breaks its length rule, as AllianceNameLimit is for the full name.
    /// </summary>
    public const string AllianceShortNameLimit = "AllianceShortNameLimit";

    public const string AllianceDeclarationLimit= "AllianceDeclarationLimit";

    public const string AllianceModifyNameSuccess = "AllianceModifyNameSuccess";

    public const string AllianceModifyShortNameSuccess = "AllianceModifyShortNameSuccess";

    public const string AllianceModifyDeclarationSuccess = "AllianceModifyDeclarationSuccess";

    public const string AllianceModifyFlag = "AllianceModifyFlag";

    public const string AllianceModifyFlagMsg = "AllianceModifyFlagMsg";

    public const string AllianceModifyFlagSuccess = "AllianceModifyFlagSuccess";

    /// <summary>
    /// 联盟消息
    /// </summary>
    public const string AllianceMsg1 = "AllianceMsg1";

    /// <summary>
    /// 联盟排名
    /// </summary>
    public const string AllianceMsg2 = "AllianceMsg2";

    /// <summary>
    /// 联盟战斗力
    /// </summary>
    public const string AllianceMsg3 = "AllianceMsg3";

    /// <summary>
    /// 联盟等级
    /// </summary>
    public const string AllianceMsg4 = "AllianceMsg4";

    /// <summary>
    /// 联盟荣耀
    /// </summary>
    public const string AllianceMsg5 = "AllianceMsg5";

    /// <summary>
    /// The AllianceMsg keys are numbered rows; the number is part of the string and carries no
    /// order the code relies on.
    /// </summary>
    public const string AllianceMsg6 = "AllianceMsg6";

    public const string AllianceMsg7 = "AllianceMsg7";

    /// <summary>
    /// 联盟等级、战斗力等
    /// </summary>
    public const string AllianceMsg8 = "AllianceMsg8";

    public const string AllianceMsg9 = "AllianceMsg9";

    public const string AllianceMsg10 = "AllianceMsg10";

    public const string AllianceMsg11 = "AllianceMsg11";

    public const string AllianceMsg12 = "AllianceMsg12";

    /// <summary>
    /// 为空显示
    /// </summary>
    public const string AllianceMsg13 = "AllianceMsg13";
    
    /// <summary>
    /// 为空显示
    /// </summary>
    public const string AllianceMsg15 = "AllianceMsg15";
    
    /// <summary>
    /// 初次进入显示
    /// </summary>
    public const string AllianceMsg16 = "AllianceMsg16";

    public const string AllianceMsg17 = "AllianceMsg17";

    public const string AllianceMsg18 = "AllianceMsg18";

    /// <summary>
    /// 联盟成员
    /// </summary>
    public const string AllianceMemberNum = "AllianceMemberNum";

    /// <summary>
    /// 联盟荣誉
    /// </summary>
    public const string AllianceHonor = "AllianceHonor";

    /// <summary>
    /// Agree and refuse each have a button label and a separate tip row.
    /// </summary>
    public const string AllianceMsgApplyAgree = "AllianceMsgApplyAgree";

    public const string AllianceMsgApplyRefuse = "AllianceMsgApplyRefuse";

    public const string AllianceMsgApplyAgreeTip = "AllianceMsgApplyAgreeTip";

    public const string AllianceMsgApplyRefuseTip = "AllianceMsgApplyRefuseTip";

    public const string AllianceMsgTitle = "AllianceMsgTitle";

    public const string AllianceInviteTitle = "AllianceInviteTitle";
    
    public const string AllianceInviteMsg = "AllianceInviteMsg";

    public const string AllianceInviteNotFind = "AllianceInviteNotFind";

    public const string AllianceInviteRefresh = "AllianceInviteRefresh";
    
    public const string AlliancePower = "AlliancePower";

    public const string AllianceInviteBtn = "AllianceInviteBtn";

    public const string AllianceInvited = "AllianceInvited";

    public const string AllianceInviteCooling = "AllianceInviteCooling";

    public const string AllianceInviteSendSuccess = "AllianceInviteSendSuccess";
    
    public const string AllianceMyInvite = "AllianceMyInvite";

    /// <summary>
    /// 联盟邀请
    /// </summary>
    public const string AllianceMyInviteMsg = "AllianceMyInviteMsg";

    public const string AllianceMyInviteMember = "AllianceMyInviteMember";

    public const string AllianceMyInviteHonor = "AllianceMyInviteHonor";

    public const string AllianceMyInviteInfo = "AllianceMyInviteInfo";

    public const string AllianceQuickJoin = "AllianceQuickJoin";

    public const string AllianceJoinSuccess = "AllianceJoinSuccess";

    /// <summary>
    /// 联盟帮助文本
    /// </summary>
    public const string AllianceHelp = "AllianceHelp";

    public const string AllianceHelpAll = "AllianceHelpAll";

    public const string AllianceHelpBtn = "AllianceHelpBtn";

    public const string AllianceHelpProgress = "AllianceHelpProgress";

    public const string AllianceHelpMsg = "AllianceHelpMsg";

    public const string AllianceHelpSuccess = "AllianceHelpSuccess";

    public const string AllianceHelpAllSuccess = "AllianceHelpAllSuccess";

    public const string AllianceNotHelp = "AllianceNotHelp";

    public const string AllianceHelpRequest = "AllianceHelpRequest";

    /// <summary>
    /// 盟科技文本
    /// </summary>
    public const string AllianceTech = "AllianceTech";

    public const string AllianceTechScore = "AllianceTechScore";

    public const string AllianceTechMsg = "AllianceTechMsg";

    public const string AllianceTechUpgrade = "AllianceTechUpgrade";

    /// <summary>
    /// 科技升级中...
    /// </summary>
    public const string AllianceTechUpgrading = "AllianceTechUpgrading";

    /// <summary>
    /// The constant name begins "Allaince", but the string is spelled "Alliance"; the string, not
    /// the name, is what must match the table.
    /// </summary>
    public const string AllainceTechCurrentLevel = "AllainceTechCurrentLevel";

    public const string AllianceTechNextLevel = "AllianceTechNextLevel";

    public const string AllianceTechUpgradeScore = "AllianceTechUpgradeScore";

    public const string AllianceTechVote = "AllianceTechVote";

    public const string AllianceTechVoteSuccess = "AllianceTechVoteSuccess";

    public const string AllianceTechAlreadyVote = "AllianceTechAlreadyVote";

    public const string AllianceTechUpgradeLimit = "AllianceTechUpgradeLimit";

    public const string AllianceTechScoreNotEnough = "AllianceTechScoreNotEnough";

    public const string AllianceTechAlreadyUpgrading = "AllianceTechAlreadyUpgrading";

    public const string AllianceTechUpgradeSuccess = "AllianceTechUpgradeSuccess";

    public const string AllianceTechTargetUpgrading = "AllianceTechTargetUpgrading";
    
    /// <summary>
    /// 盟科技文本
    /// </summary>
    public const string AllianceGift = "AllianceGift";
    
    public const string AllianceContributionNotEnough = "AllianceContributionNotEnough";

    public const string AllianceShopBuyNumNotEnough = "AllianceShopBuyNumNotEnough";

    public const string AllianceContributionValue = "AllianceContributionValue";
    
    public const string AllianceShopUnlock = "AllianceShopUnlock";

    public const string AllianceOriginalContribution = "AllianceOriginalContribution";
    
    public const string AllianceScore = "AllianceScore";
    
    public const string AllianceMyContribution = "AllianceMyContribution";

    public const string AllianceWelfareTitle = "AllianceWelfareTitle";

    public const string AllianceWelfareRecvTimes = "AllianceWelfareRecvTimes";

    public const string AllianceContributionBtnValue = "AllianceContributionBtnValue";

    public const string AllianceDonate = "AllianceDonate";

    public const string AllianceGoDonate = "AllianceGoDonate";

    public const string AllianceDonateCooling = "AllianceDonateCooling";

    public const string AllianceDonateLimit = "AllianceDonateLimit";

    public const string AllianceDonateBuy = "AllianceDonateBuy";

    public const string AllianceWelfareReceiveNotEnough = "AllianceWelfareReceiveNotEnough";

    public const string AllianceWelfareContributionNotEnough = "AllianceWelfareContributionNotEnough";

    public const string AllianceWelfareClearCooling = "AllianceWelfareClearCooling";

    public const string AllianceWelfareDonateLock = "AllianceWelfareDonateLock";

    public const string AllianceDonateServerTime = "AllianceDonateServerTime";
    
    public const string AllianceDonateMsg = "AllianceDonateMsg";

    public const string AllianceWelfareDonateSuccess = "AllianceWelfareDonateSuccess";
    
    public const string AllianceSetDeputyLeaderSuccess = "AllianceSetDeputyLeaderSuccess";
    
    public const string AllianceTransferLeaderSuccess = "AllianceTransferLeaderSuccess";
    
    public const string AllianceKickOutSuccess = "AllianceKickOutSuccess";
    
    public const string AllianceSetMemberSuccess = "AllianceSetMemberSuccess";

    public const string AllianceReplaceLeaderSuccess = "AllianceReplaceLeaderSuccess";
    
    public const string AllianceReplaceLeaderMsg = "AllianceReplaceLeaderMsg";

    public const string AllianceMyKickOut = "AllianceMyKickOut";

    public const string AllianceQuitSuccess = "AllianceQuitSuccess";

    public const string AllianceBuild = "AllianceBuild";
    
    public const string AllianceBuildBaseCondition = "AllianceBuildBaseCondition";

    public const string AllianceBuildCondition = "AllianceBuildCondition";

    public const string AllianceBuildingUpgrade = "AllianceBuildingUpgrade";

    public const string AllianceBuildingUpgradeScore = "AllianceBuildingUpgradeScore";

    public const string AllianceBuildRepair= "AllianceBuildRepair";

    /// <summary>
    /// 联盟建筑张贴
    /// </summary>
    public const string AllianceBuildStation = "AllianceBuildStation";

    /// <summary>
    /// 模板界面
    /// </summary>
    public const string StorageBox = "StorageBox";

    /// <summary>
    /// The gemstone keys below are one row per label or result message.
    /// </summary>
    public const string GemstoneInlay ="GemstoneInlay";

    public const string GemstoneDress ="GemstoneDress";

    public const string GemstoneHaveNum = "GemstoneHaveNum";

    public const string GemstoneAttack = "GemstoneAttack";

    public const string GemstoneHp = "GemstoneHp";

    public const string GemstoneMarch = "GemstoneMarch";

    public const string GemstoneComound = "GemstoneComound";

    public const string GemstoneComoundComplete = "GemstoneComoundComplete";

    public const string GemstoneDressComplete = "GemstoneDressComplete";

    public const string GemstoneDischargeComplete = "GemstoneDischargeComplete";
    
    public const string GemstoneCompoundLack = "GemstoneCompoundLack";
    /// <summary>
    /// Button text for buying gems when compounding lacks materials.
    /// </summary>
    public const string GemBuy = "GemBuy";
    
    /**
     * 天赋模块
     */
    public const string Talent = "Talent";
    /// <summary>
    /// The talent keys need one row each; TalentTip1 to TalentTip4 are distinct rows.
    /// </summary>
    public const string TalentNeedPlayerLv = "TalentNeedPlayerLv";
    public const string TalentActivated = "TalentActivated";
    public const string TalentNotActive = "TalentNotActive";
    public const string TalentActive = "TalentActive";
    public const string TalentTip1 = "TalentTip1";
    public const string TalentTip2 = "TalentTip2";
    public const string TalentTip3 = "TalentTip3";
    public const string TalentTip4 = "TalentTip4";
    public const string TalentSetComplete = "TalentSetComplete";

    /**
     * 主动技能模块
     */
    public const string SkillTitle = "SkillTitle";
    /// <summary>
    /// Skill tip, cooldown and use-complete texts for active skills.
    /// </summary>
    public const string SkillTip = "SkillTip";
    public const string SkillCool = "SkillCool";
    public const string SkillUseComplete = "SkillUseComplete";

    /// <summary>
    /// 玩家在设置界面的title
    /// </summary>
    public const string AccountSet = "AccountSet";

    /// <summary>
    ///换了物品滚动的数量
    /// </summary>
    public const string AccountLikeDesc = "AccountLikeDesc";

    /// <summary>
    /// 城堡等级
    /// </summary>
    public const string AccountCastleLv = "AccountCastleLv";

    /// <summary>
    /// Account panel row labels, one key per row of the settings view.
    /// </summary>
    public const string AccountKingdom = "AccountKingdom";

    public const string AccountServerTime = "AccountServerTime";

    public const string AccountBind = "AccountBind";

    public const string AccountChangeLang = "AccountChangeLang";

    public const string AccountCallService = "AccountCallService";
    
    public const string  AccountMusic = "AccountMusic";

    public const string  AccountSound = "AccountSound";
    
    /// <summary>
    /// Quality and frame-rate setting labels.
    /// </summary>
    public const string AccountQuality = "AccountQuality";
    public const string AccountFrame = "AccountFrame";

    /// <summary>
    /// 成就完成
    /// </summary>
    public const string AchievementComplete = "AchievementComplete";

    /// <summary>
    /// 成就标题
    /// </summary>
    public const string Achievement = "Achievement";

    /// <summary>
    /// 任务奖励
    /// </summary>
    public const string TaskReward = "TaskReward";
    /// <summary>
    /// 任务标题
    /// </summary>
    public const string Task = "Task";
    /// <summary>
    /// 任务栏建筑未解锁
    /// </summary>
    public const string TaskLockTip = "TaskLockTip";
    /// <summary>
    /// 任务栏建筑未建造导航提示
    /// </summary>
    public const string TaskNotFindBuild ="TaskNotFindBuild";

    /// <summary>
    /// 任务完成
    /// </summary>
    public const string TaskFinish = "TaskFinish";
    /// <summary>
    /// 任务获得积分
    /// </summary>
    public const string TaskGetScore = "TaskGetScore";
    /// <summary>
    /// 每日任务积分
    /// </summary>
    public const string TaskDailyScore = "TaskDailyScore";
    /// <summary>
    /// 当前积分
    /// </summary>
    public const string TaskCurrentScore = "TaskCurrentScore";
    /// <summary>
    /// 主线任务
    /// </summary>
    public const string TaskMain = "TaskMain";
    /// <summary>
    /// 日常任务
    /// </summary>
    public const string TaskDaily = "TaskDaily";
    /// <summary>
    /// 领取奖励
    /// </summary>
    public const string TaskReceiveReward = "TaskReceiveReward";
    /// <summary>
    /// 领取一级以下的任务奖励
    /// </summary>
    public const string TaskReceiveComplete1  = "TaskReceiveComplete1";
    /// <summary>
    /// 领取一级以上的任务奖励
    /// </summary>
    public const string TaskReceiveComplete3  = "TaskReceiveComplete3";
    /// <summary>
    /// 积分不足
    /// </summary>
    public const string TaskScoreNotReach ="TaskScoreNotReach";

    /// <summary>
    /// 采集资源
    /// </summary>
    public const string WarReportResCollect = "WarReportResCollect";
    /// <summary>
    /// 进攻胜利
    /// </summary>
    public const string WarReportPvpResAtkWin = "WarReportPvpResAtkWin";
    /// <summary>
    /// 进攻失败
    /// </summary>
    public const string WarReportPvpResAtkLose = "WarReportPvpResAtkLose";
    /// <summary>
    /// 防守胜利
    /// </summary>
    public const string WarReportPvpResDefWin = "WarReportPvpResDefWin";
    /// <summary>
    /// 防守失败
    /// </summary>
    public const string WarReportPvpResDefLose = "WarReportPvpResDefLose";
    /// <summary>
    /// 进攻胜利
    /// </summary>
    public const string WarReportPvpPlayerAtkWin = "WarReportPvpPlayerAtkWin";
    /// <summary>
    /// 进攻失败
    /// </summary>
    public const string WarReportPvpPlayerAtkLose = "WarReportPvpPlayerAtkLose";
    /// <summary>
    /// 防守胜利
    /// </summary>
    public const string WarReportPvpPlayerDefWin = "WarReportPvpPlayerDefWin";
    /// <summary>
    /// 防守失败
    /// </summary>
    public const string WarReportPvpPlayerDefLose = "WarReportPvpPlayerDefLose";

    /// <summary>
    /// 采集详情
    /// </summary>
    public const string WarReportDetailResCollectHarvest = "WarReportDetailResCollectHarvest";
    /// <summary>
    /// 部队详情
    /// </summary>
    public const string WarReportDetailResCollectDispatch = "WarReportDetailResCollectDispatch";
    /// <summary>
    /// 位置文本
    /// </summary>
    public const string WarReportDetailPosition = "WarReportDetailPosition";
    /// <summary>
    /// 战斗力
    /// </summary>
    public const string WarReportDetailFightPower = "WarReportDetailFightPower";
    /// <summary>
    /// 部队
    /// </summary>
    public const string WarReportDispatch = "WarReportDispatch";
    /// <summary>
    /// 死亡数
    /// </summary>
    public const string WarReportDie = "WarReportDie";
    /// <summary>
    /// 受伤数
    /// </summary>
    public const string WarReportHurt = "WarReportHurt";
    /// <summary>
    /// 复活数
    /// </summary>
    public const string WarReportRevival = "WarReportRevival";
    /// <summary>
    /// 抢夺或失去文本（前面+/-隐藏）
    /// </summary>
    public const string WarReportDetailAtkResource = "WarReportDetailAtkResource";
    /// <summary>
    /// 解救或失去文本（前面+/-隐藏）
    /// </summary>
    public const string WarReportDetailDefResource = "WarReportDetailDefResource";
    /// <summary>
    /// 胜利
    /// </summary>
    public const string Win = "Win";
    /// <summary>
    /// 失败
    /// </summary>
    public const string Fail = "Fail";
    /// <summary>
    /// 进攻方
    /// </summary>
    public const string WarReportAttacker = "WarReportAttacker";
    /// <summary>
    /// 防守方
    /// </summary>
    public const string WarReportDefender = "WarReportDefender";

    /// <summary>
    /// 首杀
    /// </summary>
    public const string WarReportPveMonsterFirstKill = "WarReportPveMonsterFirstKill";
    /// <summary>
    /// 击杀
    /// </summary>
    public const string WarReportPveMonsterKill = "WarReportPveMonsterKill";
    /// <summary>
    /// 击杀
    /// </summary>
    public const string WarReportPveMonsterLose = "WarReportPveMonsterLose";
    /// <summary>
    /// Section title in the report detail; the message rows follow as WarReportDetailFirstKillMsg
    /// and WarReportDetailFirstKillMsg2.
    /// </summary>
    public const string WarReportDetailFirstKill = "WarReportDetailFirstKill";
    /// <summary>
    /// 首次讨伐验证
    /// </summary>
    public const string WarReportDetailFirstKillMsg = "WarReportDetailFirstKillMsg";
    /// <summary>
    /// 再接再厉，讨伐成功！
    /// </summary>
    public const string WarReportDetailFirstKillMsg2 = "WarReportDetailFirstKillMsg2";
    /// <summary>
    /// 王爵阁下或所属联盟曾讨伐过王座内的野生怪物
    /// </summary>
    public const string WarReportDetailWinMsg = "WarReportDetailWinMsg";
    /// <summary>
    /// 未能成功讨伐
    /// </summary>
    public const string WarReportDetailLoseMsg = "WarReportDetailLoseMsg";

    /// <summary>
    /// 奖励已领取
    /// </summary>
    public const string ClaimedDailyTask = "ClaimedDailyTask";
    
    /// <summary>
    /// The hospital-death report keys are one row per label in that report.
    /// </summary>
    public const string WarReportHospitalDeadGo = "WarReportHospitalDeadGo";
    
    public const string WarReportHospitalDead = "WarReportHospitalDead";

    public const string WarReportHospitalDeadMsg = "WarReportHospitalDeadMsg";

    public const string WarReportHospitalDeadArmyType = "WarReportHospitalDeadArmyType";
    
    public const string WarReportHospitalDeadNum = "WarReportHospitalDeadNum";
    
    public const string WarReportHospitalDeadWounded = "WarReportHospitalDeadWounded";
    
    /// <summary>
    /// 进攻炮台获得将领
    /// </summary>
    public const string WarReportMarketReward = "WarReportMarketReward";
    
    /// <summary>
    /// 删除日志前确认弹版
    /// </summary>
    public const string WarReportDeleteTip = "WarReportDeleteTip";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReport = "SpyReport";

    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportSpySuccess = "SpyReportSpySuccess";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportSpyLose = "SpyReportSpyLose";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportBeSpy = "SpyReportBeSpy";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportSpyMsg = "SpyReportSpyMsg";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportBeSpyMsg = "SpyReportBeSpyMsg";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportCastle = "SpyReportCastle";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportCastleInfo = "SpyReportCastleInfo";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportResProtected = "SpyReportResProtected";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportResInfo = "SpyReportResInfo";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportPos = "SpyReportPos";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportPosValue = "SpyReportPosValue";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportRemain = "SpyReportRemain";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportMyCastle = "SpyReportMyCastle";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportAnti = "SpyReportAnti";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportNotFound = "SpyReportNotFound";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportSearchThane = "SpyReportSearchThane";

    /// <summary>
    /// Reports the wall durability found by a spy; the other spy report labels sit beside it.
    /// </summary>
    public const string SpyReportWallValue = "SpyReportWallValue";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportResourceOwn = "SpyReportResourceOwn";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportResourceHeist = "SpyReportResourceHeist";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportTowerLevel = "SpyReportTowerLevel";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportTowerAtkPower = "SpyReportTowerAtkPower";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportTowerCapacity = "SpyReportTowerCapacity";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportTowerName = "SpyReportTowerName";
    
    /// <summary>
    /// 侦察战报描述
    /// </summary>
    public const string SpyReportDefendArmy = "SpyReportDefendArmy";
    
    /// <summary>
    /// 公开
    /// </summary>
    public const string InformationPublic = "InformationPublic";

    /// <summary>
    /// Channel and lock labels for the information panel.
    /// </summary>
    public const string InformationPersonal = "InformationPersonal";

    public const string InformationMainLock = "InformationMainLock";

    public const string InformationLock = "InformationLock";

    public const string InformationJoinAlliance = "InformationJoinAlliance";

    public const string InformationWorldChannel = "InformationWorldChannel";

    /// <summary>
    /// Close, Harvest, Increase, Cure, Technology and Train are short action labels shared across
    /// building menus.
    /// </summary>
    public const string Close = "Close";

    public const string Harvest = "Harvest";

    public const string Increase = "Increase";

    public const string Cure = "Cure";

    public const string Technology = "Technology";

    public const string Train = "Train";

    /// <summary>
    /// 领土防御描述
    /// </summary>
    public const string Defence = "Defence";
    
    /// <summary>
    /// 祈祷
    /// </summary>
    public const string Pray = "Pray";

    /// <summary>
    /// 给建筑添加弹药标题
    /// </summary>
    public const string AddAmmoTitle = "AddAmmoTitle";

    /// <summary>
    /// AddAllAmmo labels the fill-all button; AmmoFull is shown when nothing is left to add.
    /// </summary>
    public const string AddAllAmmo = "AddAllAmmo";

    public const string AmmoFull = "AmmoFull";

    ///<summary>
    /// 使馆-标题
    /// </summary>
    public const string BtnEmbassyTitle = "BtnEmbassyTitle";

    /// <summary>
    /// 部队详情弹版显示文本
    /// </summary>
    public const string TroopDetails = "TroopDetails";

    /// <summary>
    /// 设置队形工具按钮文本
    /// </summary>
    public const string SetFormation = "SetFormation";
    
    /// <summary>
    /// 签到文字
    /// </summary>
    public const string SignIn = "SignIn";
    
    /// <summary>
    /// 市场详情按钮文本
    /// </summary>
    public const string MarketDetails = "MarketDetails";

    /// <summary>
    /// 保密
    /// </summary>
    public const string SixDayTask = "SixDayTask";

    /// <summary>
    /// 抽奖文字
    /// </summary>
    public const string LuckyRounder = "LuckyRounder";

    /// <summary>
    /// 详情
    /// </summary>
    public const string Detail = "Detail";

    /// <summary>
    /// 建筑升级点击取消时的确认
    /// </summary>
    public const string BuildCancelTip = "BuildCancelTip";

    /// <summary>
    /// 建筑升级加速时的确认提示
    /// </summary>
    public const string UpgradeCancelTip = "UpgradeCancelTip";
    /// <summary>
    /// 建筑拆除加速时的确认提示
    /// </summary>
    public const string DestoryCancelTip = "DestoryCancelTip";

    /// <summary>
    /// 取消当前训练队列
    /// </summary>
    public const string TrainCancelTip = "TrainCancelTip";

    /// <summary>
    /// 军队科技取消时的确认提示
    /// </summary>
    public const string TechCancelTip = "TechCancelTip";

    /// <summary>
    /// 打造队列加速之前的提示
    /// </summary>
    public const string TrainSpeedUpSuccess= "TrainSpeedUpSuccess";


    /// <summary>
    /// 世界地图第一次的引导提示
    /// </summary>
    public const string MapOperateExplain = "MapOperateExplain";
    /// <summary>
    /// 世界地图对野生部落探测的文本
    /// </summary>
    public const string MapOperateSpy = "MapOperateSpy";
    /// <summary>
    /// 世界地图对野生部落攻击的文本
    /// </summary>
    public const string MapOperateAttack = "MapOperateAttack";

    /// <summary>
    /// 世界地图行军操作栏
    /// 采集文字显示
    /// </summary>
    public const string TroopCollect = "TroopCollect";

    /// <summary>
    /// 世界地图行军操作栏
    /// 采集返回文字显示
    /// </summary>
    public const string MapOperateCollectBack = "MapOperateCollectBack";

    /// <summary>
    /// 世界地图行军操作栏
    /// 攻城显示
    /// </summary>
    public const string MapOperateCapture = "MapOperateCapture";

    /// <summary>
    /// 增援联盟也显示，注意
    /// 行军操作栏
    /// 增援
    /// 队列详情弹板
    /// </summary>
    public const string ArmyHelp = "ArmyHelp";

    /// <summary>
    /// Detail text for the reinforcement shown by ArmyHelp.
    /// </summary>
    public const string ArmyHelpDetails = "ArmyHelpDetails";

    /// <summary>
    /// 世界地图任意点的悬浮框
    /// 迁城的文本
    /// </summary>
    public const string MapMoveCity = "MapMoveCity";

    /// <summary>
    //// 世界地图任意点的悬浮框
    // 护盾的文本
    /// </summary>
    public const string ProtectTower="ProtectTower";

    /// <summary>
    /// 世界地图任意点的悬浮框
    /// 建造文本
    /// </summary>
    public const string BuildConstruct="BuildConstruct";

    /// <summary>
    /// 世界地图任意点的悬浮框
    /// 详情文本
    /// </summary>
    public const string BuildDetails = "BuildDetails";

    /// <summary>
    /// 世界地图任意点的悬浮框
    /// 功能文本
    /// </summary>
    public const string BuildFuction = "BuildFuction";

    /// <summary>
    /// 跨服迁城按钮文本
    /// </summary>
    public const string CrossMoveCity = "CrossMoveCity";

    #region 领土相关
    /// <summary>
    /// 放置
    /// </summary>
    public const string Take = "Take";     
    
    /// <summary>
    /// 收入要塞 
    /// </summary>
    public const string Store = "Store"; 

    #endregion
    /// <summary>
    /// Title for the chamber of commerce details view.
    /// </summary>
    public const string CofCDetails = "CofCDetails";

    /// <summary>
    /// 点击商会弹板
    /// </summary>
    public const string MapBlackLandDetails = "MapBlackLandDetails";

    /// <summary>
    /// 大地图上显示自己王座的时候，名字显示
    /// </summary>
    public const string MapMyCastle = "MapMyCastle";

    #region 地块弹残采集资源相关的提示

    /// <summary>
    /// 确定采集
    /// </summary>
    public const string MakeSureCollect = "MakeSureCollect";
    #endregion

    /// <summary>
    /// 采集返回提示
    /// </summary>
    public const string MapBattleQueueCollectBackMsg = "MapBattleQueueCollectBackMsg";
    
    /// <summary>
    /// 未加入联盟提示文本
    /// </summary>
    public const string NotJoinAlliance = "NotJoinAlliance";
    /// <summary>
    /// Shown when a queue has nothing in it.
    /// </summary>
    public const string QueueIsNull = "QueueIsNull";
    #region 玩家资料界面的相关文本
    /// <summary>
    /// 玩家修改名字
    /// </summary>
    public const string PlayerChangeName = "PlayerChangeName";
    /// <summary>
    /// 玩家修改名字免费
    /// </summary>
    public const string PlayerChangeNameFreeMsg = "PlayerChangeNameFreeMsg";
    /// <summary>
    /// 玩家修改名字的限制
    /// </summary>
    public const string PlayerChangeNameLimit = "PlayerChangeNameLimit";
    /// <summary>
    /// 玩家修改名字成功
    /// </summary>
    public const string PlayerChangeNameSuccess = "PlayerChangeNameSuccess";
    /// <summary>
    /// 玩家修改名字失败
    /// </summary>
    public const string PlayerChangeNameFail = "PlayerChangeNameFail";


    #endregion

    /// <summary>
    /// Title of the player level-up dialog.
    /// </summary>
    public const string PlayerUpgradTitle = "PlayerUpgradTitle";

    /// <summary>
    /// 点击排行榜中联盟标签进入联盟界面
    /// </summary>
    public const string PlayerLookAlliance = "PlayerLookAlliance";

    #region 排行榜界面相关标题等信息
    /// <summary>
    /// Rank keys: player and alliance tabs, likes and the daily like limit.
    /// </summary>
    public const string Rank = "Rank";
    public const string RankPlayer = "RankPlayer";
    public const string RankAlliance = "RankAlliance";
    public const string RankLike = "RankLike";
    public const string RankAlreadyLike = "RankAlreadyLike";
    public const string RankLikeLimit = "RankLikeLimit";
    public const string RankAllianceMember = "RankAllianceMember";
    #endregion

    /// <summary>
    /// Shows the search count on the world map.
    /// </summary>
    public const string MapSearchNum = "MapSearchNum";

    #region 签到界面
    /// <summary>
    ///  签到界面标题
    /// </summary>
    public const string SignInTitle = "SignInTitle";
    /// <summary>
    /// 已领取
    /// </summary>
    public const string SignInReceived = "SignInReceived";
    /// <summary>
    /// 领取
    /// </summary>
    public const string SignInReceive = "SignInReceive";
    /// <summary>
    /// 连续签到
    /// </summary>
    public const string ContinueSignIn = "ContinueSignIn";
    /// <summary>
    /// 签到XX天
    /// </summary>
    public const string SignInDay = "SignInDay";
    /// <summary>
    /// 领取提示(今日已领取)
    /// </summary>
    public const string SignInReceivedTip = "SignInReceivedTip";
    #endregion

    /// <summary>
    /// 活动名称title
    /// </summary>
    public const string ActivityNameTitle = "ActivityNameTitle";

    /// <summary>
    /// 发起联盟集结
    /// </summary>
    public const string StartMass = "StartMass";

    /// <summary>
    /// 集结弹出界面标题
    /// </summary>
    public const string MassTitle = "MassTitle";

    /// <summary>
    /// 集结目标
    /// </summary>
    public const string MassTargetTitle = "MassTargetTitle";

    /// <summary>
    /// 几分钟
    /// </summary>
    public const string FewMin = "FewMin";

    /// <summary>
    /// Title over the mass time choice; MassTimeDecs gives the description.
    /// </summary>
    public const string MassTimeTitle = "MassTimeTitle";

    /// <summary>
    /// 集结时间描述
    /// </summary>
    public const string MassTimeDecs = "MassTimeDecs";

    /// <summary>
    /// 集结第一阶段描述
    /// </summary>
    public const string MassState1 = "MassState1";

    /// <summary>
    /// 集结第二阶段描述
    /// </summary>
    public const string MassState2 = "MassState2";

    /// <summary>
    /// 召回集结
    /// </summary>
    public const string MassRecall = "MassRecall";

    /// <summary>
    /// 遣返集结
    /// </summary>
    public const string MassRepatriate = "MassRepatriate";

    /// <summary>
    /// 集结部队数量
    /// </summary>
    public const string MassTroopNum = "MassTroopNum";

    /// <summary>
    /// 此集结可以加入提示
    /// </summary>
    public const string MassJoinTip = "MassJoinTip";

    /// <summary>
    /// 解散集结
    /// </summary>
    public const string MassDismiss = "MassDismiss";

    /// <summary>
    /// 集结兵力
    /// </summary>
    public const string MassSoliderCounts = "MassSoliderCounts";

  

    /// <summary>
    /// 收获加速Cost})
    /// </summary>
    public const string TechSkillHarvestTime ="TechSkillHarvestTime";

    /// <summary>
    /// 冷却时间XX秒)
    /// </summary>
    public const string TechSkillCoolTime ="TechSkillCoolTime";

    /// <summary>
    /// (攻击力提升{Cost}%)
    /// </summary>
    public const string TechSkillAttack ="TechSkillAttack";

    /// <summary>
    /// (防御力提升{Cost}%)
    /// </summary>
    public const string TechSkillHp ="TechSkillHp";

    /// <summary>
    /// 持续时间XX秒
    /// </summary>
    public const string TechSkillDuration ="TechSkillDuration";

    /// <summary>
    /// 采集速度;
    /// </summary>
    public const string CollectSpeed = "CollectSpeed";

    /// <summary>
    /// 出征;
    /// </summary>
    public const string Troop = "Troop";

    #region 建筑
    /// <summary>
    /// 1、3级
    /// </summary>
    public const string BuildResThree = "BuildResThree";
    /// <summary>
    /// 3、5级
    /// </summary>
    public const string BuildResFive = "BuildResFive";
    /// <summary>
    /// 5、7级
    /// </summary>
    public const string BuildResSeven = "BuildResSeven";
    /// <summary>
    /// 7、9级
    /// </summary>
    public const string BuildResNine = "BuildResNine";
    /// <summary>
    /// 9、11级
    /// </summary>
    public const string BuildResEleven = "BuildResEleven";

    /// <summary>
    /// 1、3级
    /// </summary>
    public const string BuildTrainThree = "BuildTrainThree";
    /// <summary>
    /// 3、5级
    /// </summary>
    public const string BuildTrainFive = "BuildTrainFive";
    /// <summary>
    /// 5、7级
    /// </summary>
    public const string BuildTrainSeven = "BuildTrainSeven";
    /// <summary>
    /// 7、9级
    /// </summary>
    public const string BuildTrainNine = "BuildTrainNine";
    /// <summary>
    /// 9、11级
    /// </summary>
    public const string BuildTrainEleven = "BuildTrainEleven";
    /// <summary>
    /// 建筑信息
    /// </summary>
    public const string BuildInfoDetails = "BuildInfoDetails";
    /// <summary>
    /// 建筑信息
    /// </summary>
    public const string BuildNumber = "BuildNumber";

    /// <summary>
    /// 大地图领土增加的软萌提示框的描述
    /// </summary>
    public const string OverlookTitle="OverlookTitle";
    #endregion

    #region 资源相关
    /// <summary>
    /// 金矿
    /// </summary>
    public const string GoldMine = "GoldMine";
    /// <summary>
    /// 木材
    /// </summary>
    public const string Sawmill = "Sawmill";
    /// <summary>
    /// 石矿
    /// </summary>
    public const string Quarry = "Quarry";
    /// <summary>
    /// 钢矿
    /// </summary>
    public const string IronOre = "IronOre";
    /// <summary>
    /// 石油
    /// </summary>
    public const string DiamondMine = "DiamondMine";
    #endregion
    /// <summary>
    /// 在线奖励标题
    /// </summary>
    public const string OnlineRewardTitle = "OnlineRewardTitle";

    /// <summary>
    /// The VIP keys are separate rows for each VIP panel label.
    /// </summary>
    public const string VIP = "VIP";
    public const string VIPTeam = "VIPTeam";
    public const string VIPOutput = "VIPOutput";
    public const string VIPPveSpeed = "VIPPveSpeed";
    public const string VIPBuilding = "VIPBuilding";
    public const string VIPTitle = "VIPTitle";
    public const string VIPTodayTip = "VIPTodayTip";
    public const string VIPActiveTip = "VIPActiveTip";
    public const string VIPRenewal = "VIPRenewal";
    public const string VIPActiveTime = "VIPActiveTime";
    public const string VIPPoint = "VIPPoint";


    // 主动激活
    public const string VIPActive = "VIPActive";

    // 购买页面VIP积分界面的Title
    public const string ShopVipPointTitle = "ShopVipPointTitle";
    /// <summary>
    /// 商店VIP时间界面Title
    /// </summary>
    public const string ShopVipTimeTitle = "ShopVipTimeTitle";

    /// <summary>
    /// 商店VIP时间界主动加持文本说明
    /// </summary>
    public const string ShopVipTimeTip = "ShopVipTimeTip";
    /// <summary>
    /// 王爵保护文本展示
    /// </summary>
    public const string ShopProtectTip = "ShopProtectTip";
    /// <summary>
    /// 攻击保护文本展示
    /// </summary>
    public const string ShopAtkProtectTip = "ShopAtkProtectTip";
/// <summary>
    /// 侦察保护文本展示
    /// </summary>
    public const string ShopSpyProtectTip = "ShopSpyProtectTip";
	// 搜索联系人
    public const string Search = "Search";

	#region 好友相关
    /// <summary>
    /// 新的朋友
    /// </summary>
    public const string FriendNew = "FriendNew";
    /// <summary>
    /// 我的好友
    /// </summary>
    public const string FriendMy = "FriendMy";
    /// <summary>
    /// 删除
    /// </summary>
    public const string FriendDelete = "FriendDelete";
    /// <summary>
    /// 接受
    /// </summary>
    public const string FriendAccept = "FriendAccept";
    /// <summary>
    /// 已加入
    /// </summary>
    public const string FriendAdded = "FriendAdded";
    /// <summary>
    /// 加为好友
    /// </summary>
    public const string FriendAdd = "FriendAdd";
    // 我的昵称
    public const string MyNickName = "MyNickName";

    // 联盟好友
    public const string FriendAlliMember = "FriendAlliMember";

    #region 添加好友
    /// <summary>
    /// 添加联系人标题
    /// </summary>
    public const string FriendAddAlliMember = "FriendAddAlliMember";
    /// <summary>
    /// Tab label for recommended friends.
    /// </summary>
    public const string FriendRecommend = "FriendRecommend";
    /// <summary>
    /// 刷新时间
    /// </summary>
    public const string FriendRefreshTime = "FriendRefreshTime";
    /// <summary>
    /// 请求中…
    /// </summary>
    public const string FriendWaiting = "FriendWaiting";
    /// <summary>
    /// 请求中…
    /// </summary>
    public const string FriendAddBtn = "FriendAddBtn";
    #endregion

    #region 通过昵称搜索
    /// <summary>
    /// 昵称搜索
    /// </summary>
    public const string FriendNickSearch = "FriendNickSearch";
    /// <summary>
    /// 输入昵称
    /// </summary>
    public const string FriendInputName = "FriendInputName";
    #endregion
    #endregion

    #region 聊天界面
    /// <summary>
    /// 世界
    /// </summary>
    public const string ChatWorld = "ChatWorld";
    /// <summary>
    /// 联盟
    /// </summary>
    public const string ChatAlliance = "ChatAlliance";
    /// <summary>
    /// 常用
    /// </summary>
    public const string ChatFrequently = "ChatFrequently";
    /// <summary>
    /// 您已断开连接
    /// </summary>
    public const string ChatConnet = "ChatConnet";
    /// <summary>
    /// 加入联盟,您将探索无限精彩
    /// </summary>
    public const string ChatAllianceTip = "ChatAllianceTip";
    /// <summary>
    /// 点击发起点名
    /// </summary>
    public const string ChatRoolCallTime = "ChatRoolCallTime";
    /// <summary>
    /// 分享战力
    /// </summary>
    public const string ChatShowPower = "ChatShowPower";
    /// <summary>
    /// 分享昨日荣耀积分
    /// </summary>
    public const string ChatTodayScore = "ChatTodayScore";
    /// <summary>
    /// 通知
    /// </summary>
    public const string ChatExtMsgNotice = "ChatExtMsgNotice";
    /// <summary>
    /// 尚未加入联盟
    /// </summary>
    public const string ChatExtMsgNoticeNotChar = "ChatExtMsgNoticeNotChar";
    /// <summary>
    /// 尚未加入联盟，无法邀请！
    /// </summary>
    public const string ChatExtMsgInviteNotChar = "ChatExtMsgInviteNotChar";
    /// <summary>
    /// Tip:输入联盟简称,然后查找
    /// </summary>
    public const string ChatSearchAlliance = "ChatSearchAlliance";

    /// <summary>
    /// Chat texts for reinforcement and mass attack notices, including when the mass time runs out
    /// and when the army number limit is reached.
    /// </summary>
    public const string ChatArmyHelpMsg = "ChatArmyHelpMsg";
    public const string ChatMassAttackTarget = "ChatMassAttackTarget";
    public const string ChatMassTimeOver = "ChatMassTimeOver";
    public const string ChatMassArmyNumLimit = "ChatMassArmyNumLimit";

    #region 聊天-点名
    /// <summary>
    /// 点击方块即可签到
    /// </summary>
    public const string ChatRollCallClickSign = "ChatRollCallClickSign";
    /// <summary>
    /// 点名已发往联盟成员
    /// </summary>
    public const string ChatRollCallMsg = "ChatRollCallMsg";
    /// <summary>
    /// 点名已结束
    /// </summary>
    public const string ChatRollCallOver = "ChatRollCallOver";
    /// <summary>
    /// 点名中..请点击方块
    /// </summary>
    public const string ChatRollCalling = "ChatRollCalling";
    /// <summary>
    /// 点名对象:
    /// </summary>
    public const string ChatRollCallMember = "ChatRollCallMember";
    /// <summary>
    /// 签到人数:
    /// </summary>
    public const string ChatRollCallNum = "ChatRollCallNum";
    /// <summary>
    /// 全体点名
    /// </summary>
    public const string ChatRollCallAll = "ChatRollCallAll";
    /// <summary>
    /// 已签到
    /// </summary>
    public const string ChatRollCallHasSign = "ChatRollCallHasSign";
    /// <summary>
    /// 点击发起点名
    /// </summary>
    public const string ChatStartTip = "ChatStartTip";

    #endregion

    #region 聊天详情
    /// <summary>
    /// 聊天详情
    /// </summary>
    public const string ChatDetail = "ChatDetail";
    /// <summary>
    /// 置顶聊天
    /// </summary>
    public const string ChatDetailTopMsg = "ChatDetailTopMsg";
    /// <summary>
    /// 勿扰消息
    /// </summary>
    public const string ChatDetailQuietMsg = "ChatDetailQuietMsg";
    /// <summary>
    /// 清空消息
    /// </summary>
    public const string ChatDetailClearMsg = "ChatDetailClearMsg";
    /// <summary>
    /// 群成员
    /// </summary>
    public const string ChatDetailMember = "ChatDetailMember";
    /// <summary>
    /// 群名称
    /// </summary>
    public const string ChatGroupName = "ChatGroupName";
    /// <summary>
    /// 管理权移交
    /// </summary>
    public const string ChatDetailManagerTransfer = "ChatDetailManagerTransfer";
    /// <summary>
    /// 退出群
    /// </summary>
    public const string ChatDetailQuit = "ChatDetailQuit";
    /// <summary>
    /// 删除群成员
    /// </summary>
    public const string ChatDeleteMember = "ChatDeleteMember";
    /// <summary>
    /// 确定
    /// </summary>
    public const string ChatDeleteNum = "ChatDeleteNum";
    /// <summary>
    /// 选择新管理员
    /// </summary>
    public const string ChatSelectManager = "ChatSelectManager";
    /// <summary>
    /// 是否清楚聊天记录
    /// </summary>
    public const string ChatDetailClearMsgTip = "ChatDetailClearMsgTip";
    /// <summary>
    /// 确认退出群组吗
    /// </summary>
    public const string ChatDetailQuitTip = "ChatDetailQuitTip";
    #endregion
    #endregion
    #region 新手引导界面相关
    /// <summary>
    /// 新手引导界面显示文本
    /// </summary>
    public const string GuideClickAny = "GuideClickAny";
    /// <summary>
    /// 新手引导界面跳过按钮文本
    /// </summary>
    public const string GuideSkip = "GuideSkip";
    /// <summary>
    /// 新手引导界面跳过按钮弹框确定文本
    /// </summary>
    public const string GuideSkipMsg = "GuideSkipMsg";
    /// <summary>
    /// 新手引导界面功能提示按钮文本
    /// </summary>
    public const string Goto = "Goto";
    #endregion

    #region 时代
    /// <summary>
    /// Age panel labels, including download state texts.
    /// </summary>
    public const string AgeReceiveTip = "AgeReceiveTip";
    public const string AgeChange = "AgeChange";
    public const string AgeCurrent = "AgeCurrent";
    public const string AgeDownload = "AgeDownload";
    public const string AgeDownloading = "AgeDownloading";
    public const string AgeButtonDesc = "AgeButtonDesc";

    /// <summary>
    /// 时代未解锁
    /// </summary>
    public const string AgeNotDispark = "AgeNotDispark";

    /// <summary>
    /// 未达到下一时代最高等级
    /// </summary>
    public const string AgeNotUpTip = "AgeNotUpTip";
    /// <summary>
    /// Shown when the age resource pack has not been downloaded yet.
    /// </summary>
    public const string AgeNotDownloadTip = "AgeNotDownloadTip";

    /// <summary>
    /// 时代升级条件
    /// </summary>
    public const string AgeTaskCondition = "AgeTaskCondition";

    /// <summary>
    /// 时代奖励
    /// </summary>
    public const string AgeUpgradeReward = "AgeUpgradeReward";

    /// <summary>
    /// 领取时代奖励
    /// </summary>
    public const string AgeUpgradeReceive = "AgeUpgradeReceive";

    /// <summary>
    /// 时代资源包
    /// </summary>
    public const string AgeNeedPackage = "AgeNeedPackage";
    #endregion

    #region 
    /// <summary>
    /// Shown when the device runs out of memory.
    /// </summary>
    public const string OutOfMemory = "OutOfMemory";

    // 正在使用数据流量提示
    public const string DataConnection = "DataConnection";

    // 无网络连接
    public const string NotNetwork = "NotNetwork";

    // 不同时代主城UI文本
    public const string NeedAge = "NeedAge";
    #endregion
    
    #region 资源图标介绍
    /// <summary>
    /// The title and three description rows explaining resource icons; the numeric suffix is part
    /// of each key.
    /// </summary>
    public const string MapResExplainTitle = "MapResExplainTitle";
    public const string MapResExplainDes0= "MapResExplainDes0";
    public const string MapResExplainDes1 = "MapResExplainDes1";
    public const string MapResExplainDes2 = "MapResExplainDes2";
    #endregion

    #region 市场
    /// <summary>
    /// 市场
    /// </summary>
    public const string MarketTrade ="MarketTrade";

    /// <summary>
    /// 多占一个目的地的文本
    /// </summary>    
    public const string MarketMoreTrader ="MarketMoreTrader";    
    /// <summary>
    /// 每周免费前往按钮
    /// </summary>    
    public const string MarketWeekFree = "MarketWeekFree";    
    /// <summary>
    /// 每周免费前往进行中显示
    /// </summary>    
    public const string MarketWeekFree2 = "MarketWeekFree2";
    /// <summary>
    /// 能购买商队显示
    /// </summary>    
    public const string MarketNoAlliance = "MarketNoAlliance";

    /// <summary>
    /// Number of trades shown in the market.
    /// </summary>
    public const string MarketTradeNum = "MarketTradeNum";

    /// <summary>
    /// 购买前往按钮
    /// </summary>    
    public const string MarketTradeGo = "MarketTradeGo";

    /// <summary>
    /// 添加流浪商队按钮文本
    /// </summary>
    public const string MarketAddMember = "MarketAddMember";

    /// <summary>
    /// Shown when a market city is not unlocked yet.
    /// </summary>
    public const string MarketCityUnlock = "MarketCityUnlock";
    /// <summary>
    /// 商路显示
    /// </summary>
    public const string MarketTradeTargetPos = "MarketTradeTargetPos";

    /// <summary>
    /// 开始商路
    /// </summary>
    public const string  MarketTradeStart = "MarketTradeStart";

    /// <summary>
    /// 商会可选的城市
    /// </summary>
    public const string MarketSelectCity = "MarketSelectCity";

    /// <summary>
    /// 商会设置成功
    /// </summary>
    public const string MarketSelectCitySuccess = "MarketSelectCitySuccess";
    /// <summary>
    /// 每次修改增加费用
    /// </summary>
    public const string MarketSelectMoreCity = "MarketSelectMoreCity";
    /// <summary>
    /// 今日已经修改次数最大
    /// </summary>
    public const string MarketTodayTradeLimit = "MarketTodayTradeLimit";
    /// <summary>
    /// 联盟成员不足显示
    /// </summary>
    public const string MarketMemeberNotEnough = "MarketMemeberNotEnough";
    /// <summary>
    /// 联盟成员不足显示
    /// </summary>
    public const string MarketNoSelectCity = "MarketNoSelectCity";

    /// <summary>
    /// MarketSelectLimit and MarketSelectCityNum cover the cap on cities and the current count.
    /// </summary>
    public const string MarketSelectLimit = "MarketSelectLimit";

    public const string MarketSelectCityNum = "MarketSelectCityNum";

    /// <summary>
    /// 快速选择按钮文本
    /// </summary>
    public const string QuickSelect = "QuickSelect";

    /// <summary>
    /// Texts for gaining or buying a new trader.
    /// </summary>
    public const string MarketNewTrader = "MarketNewTrader";
    public const string MarketBuyTraderSuccess = "MarketBuyTraderSuccess";
    /// <summary>
    /// 重置时间
    /// </summary>
    public const string MarketTraderResetTime = "MarketTraderResetTime";
    /// <summary>
    /// 重置时间
    /// </summary>
    public const string MarketTraderTip = "MarketTraderTip";

    /// <summary>
    /// Weekly buy and owned-trader counts.
    /// </summary>
    public const string MarketTraderWeekBuy = "MarketTraderWeekBuy";

    public const string MarketTraderHave = "MarketTraderHave";

    /// <summary>
    /// Each of the following market keys is one table row; MarketTradeEvent0 to MarketTradeEvent5
    /// differ only by suffix.
    /// </summary>
    public const string MarketAllianceCofC = "MarketAllianceCofC";

    public const string MarketDetail = "MarketDetail";   

    public const string MarketTradeFinish = "MarketTradeFinish";

    public const string MarketTradeEvent0 = "MarketTradeEvent0";

    public const string MarketTradeEvent1 = "MarketTradeEvent1";

    public const string MarketTradeEvent2 = "MarketTradeEvent2";

    public const string MarketTradeEvent3 = "MarketTradeEvent3";

    public const string MarketTradeEvent4 = "MarketTradeEvent4";

    public const string MarketTradeEvent5 = "MarketTradeEvent5";

    public const string MarketGetNewTrader = "MarketGetNewTrader";
    #endregion

    #region 寻找
    /// <summary>
    /// 寻找
    /// </summary>
    public const string MapFindTitle = "MapFindTitle";

    /// <summary>
    /// 收藏文案标题    
    /// </summary>
    public const string CollectionFolderTitle = "CollectionFolderTitle";

    /// <summary>
    /// 敌人
    /// </summary>
    public const string CollectionEnemyTitle = "CollectionEnemyTitle";


    /// <summary>
    /// 寻找
    /// </summary>
    public const string MapFind = "MapFind";

    /// <summary>
    /// 公海
    /// </summary>
    public const string PublicSea = "PublicSea";

    /// <summary>
    /// 添加收藏
    /// </summary>
    public const string CollectionFolderAdd = "CollectionFolderAdd";

    /// <summary>
    /// 删除收藏
    /// </summary>
    public const string CollectionFolderDelete = "CollectionFolderDelete";

    /// <summary>
    /// Shown when the folder is empty, as opposed to CollectionFolder, the folder label.
    /// </summary>
    public const string NotCollectionFolder = "NotCollectionFolder";

    public const string CollectionFolder = "CollectionFolder";

    #endregion

    #region 宝石
    /// <summary>
    /// 合成宝石使用道具提示
    /// </summary>
    public const string CompoundGemstoneHint = "CompoundGemstoneHint";
    #endregion

    #region 使馆与圣地界面
    /// <summary>
    /// 使馆-空提示
    /// </summary>
    public const string EmbassyNoInfo = "EmbassyNoInfo";
    /// <summary>
    /// 使馆-点击弹出的帮助文案文本
    /// </summary>
    public const string EmbassyHelp = "EmbassyHelp";
    /// <summary>
    /// 使馆-弹出窗下面的帮助文案,需要拼接
    /// </summary>
    public const string EmbassyHelpDetail = "EmbassyHelpDetail";
    /// <summary>
    /// 使馆-收入使馆文字显示
    /// </summary>
    public const string EmbassyHelpCountDes = "EmbassyHelpCountDes";
    #endregion

    #region 联盟建筑相关
    /// <summary>
    /// 耐久度
    /// </summary>
    public const string Durability ="Durability";

    /// <summary>
    /// 组长
    /// </summary>
    public const string GroupLeader ="GroupLeader";

    /// <summary>
    /// 拆除建筑
    /// </summary>
    public const string BuildingDestroy ="BuildingDestroy";    

    /// <summary>
    /// 联盟建筑-->加入联盟提示
    /// </summary>
    public const string AllianceBuildMemberTip = "AllianceBuildMemberTip";

    /// <summary>
    /// 联盟建筑-->荣耀等级提示
    /// </summary>
    public const string AllianceBuildScoreTip = "AllianceBuildScoreTip";

    /// <summary>
    /// 联盟建筑-->需要王座升级
    /// </summary>
    public const string AllianceBuildBaseTip = "AllianceBuildBaseTip";
    /// <summary>
    /// 联盟建筑-->至尊建筑提示
    /// </summary>
    public const string AllianceSuperBuildTip = "AllianceSuperBuildTip";

    /// <summary>
    /// 敌对联盟
    /// </summary>
    public const string AllianceTitleEnemy ="AllianceTitleEnemy";

    /// <summary>
    /// 没有敌对联盟
    /// </summary>
    public const string AllianceNoEnemy ="AllianceNoEnemy";

    /// <summary>
    /// 建设中
    /// </summary>
    public const string AllianceConstructioning ="AllianceConstructioning";

   /// <summary>
   /// 维修中
   /// </summary>
    public const string AllianceRepairing ="AllianceRepairing";

   /// <summary>
   /// 驻防中
   /// </summary>
    public const string AllianceStationing ="AllianceStationing";

   /// <summary>
   /// 拆除中。
   /// </summary>
    public const string Destroying ="Destroying";

   /// <summary>
   /// 联盟建筑的多个建筑有影无的描述文本，用于弹版点开的时候显示
   /// </summary>
    public const string AllianceInfluenceDes="AllianceInfluenceDes";
   /// <summary>
   /// 联盟建筑影响的描述包含副描述
   /// </summary>
    public const string AllianceBuildingBaseBuff="AllianceBuildingBaseBuff";
   /// <summary>
   /// 联盟建筑影响的描述包含副描述
   /// </summary>
    public const string AllianceBuildingBaseDeBuff="AllianceBuildingBaseDeBuff";

   /// <summary>
   /// 联盟建筑增益影响的相反的描述
   /// </summary>
    public const string AllianceBuildingBaseConflict="AllianceBuildingBaseConflict";

    /// <summary>
    /// 有多余部队不能选定超过最大负重
    /// </summary>
    public const string ArmyHelpDes1 = "ArmyHelpDes1";


    /// <summary>
    /// 不选定部队也可以增援联盟建筑
    /// </summary>
    public const string ArmyHelpDes2 = "ArmyHelpDes2";

    /// <summary>
    /// 出征联盟建筑数量上限
    /// </summary>
    public const string ArmyHelpMaxTip = "ArmyHelpMaxTip";

    /// <summary>
    /// 增援中部队的军队颜色显示
    /// </summary>
    public const string ArmyInHelp = "ArmyInHelp";
    #endregion
    /// <summary>
    /// Label for movement power.
    /// </summary>
    public const string MovePower = "MovePower";

    /// <summary>
    /// 立即完成
    /// </summary>
    public const string ImmediateComplete = "ImmediateComplete";

    /// <summary>
    /// 部队到市场出征提示
    /// </summary>
    public const string TrainTimeOut = "TrainTimeOut";

    /// <summary>
    /// 建造支付不足时选择直接使用钻石支付
    /// </summary>
    public const string NotEnoughGold = "NotEnoughGold";
    #region 英雄
    /// <summary>
    /// 召唤 
    /// </summary>
    public const string Recruit = "Recruit";
    /// <summary>
    /// 英雄
    /// </summary>
    public const string Hero = "Hero";
    /// <summary>
    /// 进阶
    /// </summary>
    public const string Advanced = "Advanced";
    /// <summary>
    /// 技能
    /// </summary>
    public const string Skill = "Skill";
    /// <summary>
    /// 羁绊
    /// </summary>
    public const string Fetter = "Fetter";
    /// <summary>
    /// 可激活
    /// </summary>
    public const string CouldActive = "CouldActive";
    /// <summary>
    /// 攻击距离
    /// </summary>
    public const string AttackDistance = "AttackDistance";
    /// <summary>
    /// 英雄颜色最大等级提示
    /// </summary>
    public const string HeroColorIsMax = "HeroColorIsMax";
    /// <summary>
    /// 进度描述
    /// </summary>
    public const string HeroAdvanceDes = "HeroAdvanceDes";
    /// <summary>
    /// 白色
    /// </summary>
    public const string WhiteQualityName = "WhiteQualityName";
    /// <summary>
    /// 绿色
    /// </summary>
    public const string GreenQualityName = "GreenQualityName";
    /// <summary>
    /// 蓝色
    /// </summary>
    public const string BlueQualityName = "BlueQualityName";
    /// <summary>
    /// 紫色
    /// </summary>
    public const string PurpleQualityName = "PurpleQualityName";
    /// <summary>
    /// 橙色
    /// </summary>
    public const string OrangeQualityName = "OrangeQualityName";
    /// <summary>
    /// 红色
    /// </summary>
    public const string RedQualityName = "RedQualityName";
    /// <summary>
    /// 等级解锁，弹板提示文本
    /// </summary>
    public const string levelToUnlock = "levelToUnlock";
    /// <summary>
    /// 提示
    /// </summary>
    public const string HeroLevelUpSuccess = "HeroLevelUpSuccess";
    /// <summary>
    /// 进阶成功
    /// </summary>
    public const string HeroAdvanceSuccess = "HeroAdvanceSuccess";
    /// <summary>
    /// 技能升级成功
    /// </summary>
    public const string HeroSkillUpSuccess = "HeroSkillUpSuccess";
    /// <summary>
    /// 英雄激活成功
    /// </summary>
    public const string HeroActiveSuccess = "HeroActiveSuccess";
    /// <summary>
    /// 经验不足
    /// </summary>
    public const string NotEnoughExperience = "NotEnoughExperience";
    /// <summary>
    /// 芯片不足
    /// </summary>
    public const string NotEnoughChip = "NotEnoughChip";
    /// <summary>
    /// 属性
    /// </summary>
    public const string Attribute = "Attribute";
    /// <summary>
    /// 当前经验
    /// </summary>
    public const string Experience = "Experience";
    /// <summary>
    /// 当前芯片
    /// </summary>
    public const string Chip = "Chip";
    /// <summary>
    /// 普通召唤券
    /// </summary>
    public const string NormalRecruitTicket = "NormalRecruitTicket";
    /// <summary>
    /// 高级召唤券
    /// </summary>
    public const string AdvancedRecruitTicket = "AdvancedRecruitTicket";
    /// <summary>
    /// 普通招募
    /// </summary>
    public const string RecruitTitle1 = "RecruitTitle1";
    /// <summary>
    /// 高级招募
    /// </summary>
    public const string RecruitTitle2 = "RecruitTitle2";
    /// <summary>
    /// 普通招募十连抽
    /// </summary>
    public const string RecruitTitle3 = "RecruitTitle3";
    /// <summary>
    /// 高级招募十连抽
    /// </summary>
    public const string RecruitTitle4 = "RecruitTitle4";
    /// <summary>
    /// 普通招募券数量
    /// </summary>
    public const string NormalRecruitTicketCount = "NormalRecruitTicketCount";
    /// <summary>
    /// 高级招募券数量
    /// </summary>
    public const string AdvancedRecruitTicketCount = "AdvancedRecruitTicketCount";
    /// <summary>
    /// 普通招募券提示
    /// </summary>
    public const string RecruitNormalTips = "RecruitNormalTips";
    /// <summary>
    /// 高级招募券提示
    /// </summary>
    public const string AdvancedAdvancedTips = "AdvancedAdvancedTips";
    /// <summary>
    /// 普通免费次数
    /// </summary>
    public const string RecruitNormalFreeCount = "RecruitNormalFreeCount";
    /// <summary>
    /// 有召唤券
    /// </summary>
    public const string RecruitUstTicket = "RecruitUstTicket";
    /// <summary>
    /// 召唤冷却
    /// </summary>
    public const string RecruitAfterTimeFree = "RecruitAfterTimeFree";
    /// <summary>
    /// 召唤券不足，额外支付
    /// </summary>
    public const string RecruitCostTicketCount = "RecruitCostTicketCount";
    /// <summary>
    /// 召唤券不足
    /// </summary>
    public const string RecruitNotEnoughTicket = "RecruitNotEnoughTicket";
    /// <summary>
    /// 获得英雄
    /// </summary>
    public const string GetNewHero = "GetNewHero";
    /// <summary>
    /// 获得已拥有的将领
    /// </summary>
    public const string GetNewOwnedHero = "GetNewOwnedHero";
    /// <summary>
    /// 询问是否跳转到商店购买召唤券
    /// </summary>
    public const string AskGoBuyTicket = "AskGoBuyTicket";
    /// <summary>
    /// 将英雄和士兵召回地下
    /// </summary>
    public const string FormationRecall = "FormationRecall";
    /// <summary>
    /// 离开弹窗是否要保存阵型的确认
    /// </summary>
    public const string EbattleSaveFormation = "EbattleSaveFormation";
    /// <summary>
    /// 出征
    /// </summary>
    public const string StartFight = "StartFight";
    /// <summary>
    /// 返回城墙防御
    /// </summary>
    public const string SetToWallDefend = "SetToWallDefend";
    /// <summary>
    /// 阵型设置完成提示
    /// </summary>
    public const string EbattleSetSuccess = "EbattleSetSuccess";
    /// <summary>
    /// 该阵型不存在
    /// </summary>
    public const string EbattleNoFormationId = "EbattleNoFormationId"; 
    /// <summary>
    /// 还没有保存阵型信息
    /// </summary>
    public const string EbattleNoBeSavedFormation = "EbattleNoBeSavedFormation";
    /// <summary>
    /// ((英雄上限： {0}人) ((军队容量上限差: )
    /// </summary>
    public const string EbattleConditionNotEnough = "EbattleConditionNotEnough";
    /// <summary>
    /// 英雄数量
    /// </summary>
    public const string EbattleHeroCount = "EbattleHeroCount";
    /// <summary>
    /// 部队数量,也用于显示军队容量上限
    /// </summary>
    public const string EbattleArmyCount = "EbattleArmyCount";
    /// <summary>
    /// 负载量
    /// </summary>
    public const string ArmyWight = "ArmyWight";
    /// <summary>
    /// 没有未上阵英雄
    /// </summary>
    public const string EbattleNoneUsedHero = "EbattleNoneUsedHero";
    /// <summary>
    ///   没有雇佣将领，需要返回模块
    /// </summary>
    public const string EbattleNoneHero = "EbattleNoneHero";
    /// <summary>
    ///   应该派出城墙防御的部队数，与建筑数量不符
    /// </summary>
    public const string EbattleSetWallArmyCountWrong = "EbattleSetWallArmyCountWrong";
    /// <summary>
    ///   派出英雄数量与携带的英雄数量不符
    /// </summary>
    public const string EbattleHeroCountWrong = "EbattleHeroCountWrong";
    /// <summary>
    ///   派出的城墙防御的部队数与携带的部队数量不符
    /// </summary>
    public const string EbattleArmyCountWrong = "EbattleArmyCountWrong";
    /// <summary>
    /// 将领阵亡{0}
    /// </summary>
    public const string BattleHeroDeath = "BattleHeroDeath";
    /// <summary>
    /// 空闲部队
    /// </summary>
    public const string IdleArmyCount = "IdleArmyCount";
    /// <summary>
    /// 港口
    /// </summary>
    public const string Port = "Port";
    /// <summary>
    /// 击杀奖励
    /// </summary>
    public const string KillReward = "KillReward";
    /// <summary>
    /// 字符描述
    /// </summary>
    public const string ChallengeDescription = "ChallengeDescription";
    /// <summary>
    /// 挑战
    /// </summary>
    public const string Challenge = "Challenge";
    /// <summary>
    /// 挑战进度
    /// </summary>
    public const string ChallengeProgress = "ChallengeProgress";
    /// <summary>
    /// 刷新准备中
    /// </summary>
    public const string BossRefreshPrepared = "BossRefreshPrepared";
    /// <summary>
    /// 未刷新
    /// </summary>
    public const string BossNotRefresh = "BossNotRefresh";
    /// <summary>
    /// 设置城防
    /// </summary>
    public const string WallSetDefend = "WallSetDefend";
    /// <summary>
    /// 城防描述
    /// </summary>
    public const string WallDefendDescription = "WallDefendDescription";
    /// <summary>
    /// 耐久度恢复速
    /// </summary>
    public const string WallRecoverSpeed = "WallRecoverSpeed";
    /// <summary>
    /// 城防部队设置成功
    /// </summary>
    public const string SetToWallDefendSuccess = "SetToWallDefendSuccess";

    /// <summary>
    /// 城防阵型没有变化
    /// </summary>
    public const string WallFormationNotChanged = "WallFormationNotChanged";
    /// <summary>
    /// 保存的阵型没有变化
    /// </summary>
    public const string SavedFormationNotChanged = "SavedFormationNotChanged";

    /// <summary>
    /// 战利品
    /// </summary>
    public const string Spoils = "Spoils";
    /// <summary>
    /// 当前背景进度
    /// </summary>
    public const string CurBossProgress = "CurBossProgress";
    /// <summary>
    /// Build queue idle and active states and the HP and attack bonus labels.
    /// </summary>
    public const string BuildQueueIdle = "BuildQueueIdle";
    public const string BuildQueueActive = "BuildQueueActive";
    public const string HpAdd = "HpAdd";
    public const string AttackAdd = "AttackAdd";

    /// <summary>
    /// 没有未上阵小兵
    /// </summary>
    public const string HaveNoneIDLESoliders = "HaveNoneIDLESoliders";

    /// <summary>
    /// 未设置城墙部队阵型
    /// </summary>
    public const string NotSetWallFormation = "NotSetWallFormation";

    /// <summary>
    /// 查看驻防军队阵型
    /// </summary>
    public const string SeeWallArmyFormation = "SeeWallArmyFormation";
    #endregion

    #region 活动相关
    /// <summary>
    ///     活动
    /// </summary>
    public const string Activity = "Activity";
    /// <summary>
    ///     VIP等级达到下面
    /// </summary>
    public const string ActivityVipLevel = "ActivityVipLevel";
    /// <summary>
    ///     王座等级达到下面
    /// </summary>
    public const string ActivityMainLevel = "ActivityMainLevel";
    /// <summary>
    ///     时间超时，活动信息
    /// </summary>
    public const string ActivityOverTime = "ActivityOverTime";
    /// <summary>
    ///     当前VIP等级达到以下才可操作
    /// </summary>
    public const string ActivityTips = "ActivityTips";
    /// <summary>
    ///     更多的每日特惠
    /// </summary>
    public const string DailyDealTips = "DailyDealTips";
    /// <summary>
    ///     如何成长基金tips
    /// </summary>
    public const string GrowthFundTips = "GrowthFundTips";

    /// <summary>
    ///     VIP等级
    /// </summary>
    public const string VipIconLevel = "VipIconLevel";
    /// <summary>
    ///     VIP等级
    /// </summary>
    public const string MainIconLevel = "MainIconLevel";
    /// <summary>
    ///     已购买
    /// </summary>
    public const string HaveBuy = "HaveBuy";

    /// <summary>
    /// Label for the daily reward.
    /// </summary>
    public const string DailyReward = "DailyReward";

    /// <summary>
    ///     敬而远之
    /// </summary>
    public const string FriendFoar = "FriendFoar";
    /// <summary>
    ///     冤家路窄
    /// </summary>
    public const string FriendEnemy = "FriendEnemy";
    /// <summary>
    ///     附近的人
    /// </summary>
    public const string FriendPeopleNearby = "FriendPeopleNearby";
    /// <summary>
    /// 同等级
    /// </summary>
    public const string FriendSameLevel = "FriendSameLevel";
    /// <summary>
    /// 相同语言
    /// </summary>
    public const string FriendSameLang = "FriendSameLang";

    /// <summary>
    /// Title and message for activating the month card.
    /// </summary>
    public const string ActiveMonthCardTitle = "ActiveMonthCardTitle";
    public const string ActiveMonthCardMsg = "ActiveMonthCardMsg";

    /// <summary>
    /// Shown after a successful payment.
    /// </summary>
    public const string PaySuccess = "PaySuccess";
    /// <summary>
    ///     立即修理
    /// </summary>
    public const string RepireImmediately = "RepireImmediately";

    /// <summary>
    /// Button label for replaying a battle.
    /// </summary>
    public const string Replay = "Replay";

    /// <summary>
    /// Label for the six-day activity.
    /// </summary>
    public const string SixActivity = "SixActivity";

    /// <summary>
    ///     个人排名
    /// </summary>
    public const string MyRank = "MyRank";
    /// <summary>
    ///     联盟排名
    /// </summary>
    public const string MyAllianceRank = "MyAllianceRank";
    /// <summary>
    /// Portrait, state, position and activity tip labels; each string is its own row.
    /// </summary>
    public const string IsCurrentImage = "IsCurrentImage";
    public const string ChangeImageSuccess = "ChangeImageSuccess";
    public const string MonsterRefreshDescrption = "MonsterRefreshDescrption";
    public const string State = "State";
    public const string Position = "Position";
    public const string CenterCity = "CenterCity";
    public const string ActivityGrowthFundTip = "ActivityGrowthFundTip";
    public const string ActivityNewServerTip = "ActivityNewServerTip";
    /// <summary>
    ///  活动已经结束
    /// </summary>
    public const string ActivityAlreadyEnded = "ActivityAlreadyEnded";
    /// <summary>
    ///  立即购买
    /// </summary>
    public const string ImmediateBuy = "ImmediateBuy";
    /// <summary>
    /// Shown when the chosen portrait is the one already in use.
    /// </summary>
    public const string SamePlayerIcon = "SamePlayerIcon";
    public const string GrouthActivityNotBuyTip= "GrouthActivityNotBuyTip";
    public const string GrouthActivityNotDoneTip = "GrouthActivityNotDoneTip";
    #endregion
    #region 信箱相关
    /// <summary>
    /// 信息发件人名字
    /// </summary>
    public const string EmailGMSenderName = "EmailGMSenderName";
    /// <summary>
    /// 删除邮件的提醒文本
    /// </summary>
    public const string EmailDeleteDetials = "WarReportDeleteTip";
    /// <summary>
    /// 没有附件提示文本
    /// </summary>
    public const string EmailNoReward = "EmailNoReward";
    /// <summary>
    /// 已经领取附件文本提示
    /// </summary>
    public const string EmailHasRecived = "SignInReceivedTip";
    /// <summary>
    /// 领取附件成功显示的文本提示
    /// </summary>
    public const string EmailRecivedSucess = "ClaimedDailyTask";
    /// <summary>
    /// 删除邮件成功显示的文本提示
    /// </summary>
    public const string EmailDeletedSucess = "EmailDeletedSucess";
    #endregion

    /// <summary>
    /// "购买并使用"
    /// </summary>
    public const string BuyAndUse = "BuyAndUse";

    /// <summary>
    /// 没有找到目标的提示
    /// </summary>
    public const string NotFindTarget = "12506";

    #region 相册相册相册
    /// <summary>
    /// 拍照相关
    /// </summary>
    public const string Photograph = "Photograph";
    /// <summary>
    /// 相册
    /// </summary>
    public const string PhotoAlbum = "Photograph";
    /// <summary>
    /// 上传头像的提示
    /// </summary>
    public const string PhotoUploadMsg = "Photograph";
    #endregion

    #region 永久资源包
    /// <summary>
    /// View and title texts for the permanent resource pack.
    /// </summary>
    public const string ActivityPermanentView = "ActivityPermanentView";
    public const string ActivityPermanentTitle = "ActivityPermanentTitle";
    #endregion

    #region VIP活动
    /// <summary>
    /// VIP activity tips for buying, claiming, title and level.
    /// </summary>
    public const string ActivityVipBuyTip = "ActivityVipBuyTip";
    public const string ActivityVipGetTip = "ActivityVipGetTip";

    public const string ActivityVipTittleButTip = "ActivityVipTittleButTip";

    public const string ActivityVipTittleLevelTip = "ActivityVipTittleLevelTip";

    /// <summary>
    /// 升级礼包
    /// </summary>
    public const string Expedition = "Expedition";
    /// <summary>
    /// 效果失效提示
    /// </summary>
    public const string ActivityVipInactiveTip = "ActivityVipInactiveTip";
    /// <summary>
    /// Shown while the VIP effect is inactive.
    /// </summary>
    public const string ActivityVipInactive = "ActivityVipInactive"; 
    #endregion
    #region 单个资源界面
    /// <summary>
    /// Title of the single-resource detail view; the key is spelled as shown and must match the
    /// table that way.
    /// </summary>
    public const string RescourceDetial = "RescourceDetial";
    #endregion

    #region 章节里名为英雄技能的成长之路
    /// <summary>
    /// 标题
    /// </summary>
    public const string ChapterTitle = "ChapterTitle";
    #endregion

	#region 道具铜
    /// <summary>
    /// 重置道具名
    /// </summary>
    public const string PropNameDefense = "PropNameDefense";  //云修理
	#endregion

    #region 钻石探宝小界面
    /// <summary>
    /// 提示
    /// </summary>
    public const string GetDiamondBoxViewTip1 = "GetDiamondBoxViewTip1";
    /// <summary>
    /// 免费次数
    /// </summary>
    public const string GetDiamondBoxViewTip2 = "GetDiamondBoxViewTip2";
    /// <summary>
    /// 免费次数
    /// </summary>
    public const string GetDiamondBoxViewTip3 = "GetDiamondBoxViewTip3";
    /// <summary>
    /// 免费次数
    /// </summary>
    public const string GetDiamondBoxViewTip4 = "GetDiamondBoxViewTip4";
    /// <summary>
    /// 免费次数
    /// </summary>
    public const string GetDiamondBoxViewTip5 = "GetDiamondBoxViewTip5";

    #endregion

    #region 出征新行营剩余
    /// <summary>
    /// 免费行军队列-剩余1个
    /// </summary>
    public const string MapMarchFreeQueueNum = "MapMarchFreeQueueNum";
    #endregion

    #region 兵种克制
    /// <summary>
    /// 玩家在设置界面的title
    /// </summary>
    public const string ArmyRestraintTitle = "ArmyRestraintTitle";
    #endregion
}
