/// <summary>
/// Troop type identifiers. None = 0 marks the absence of a troop.
/// </summary>
public class ArmyType
{
    /// <summary>
    /// 部队类型_不存在部队
    /// </summary>
    public const int None = 0;

    /// <summary>
    /// 部队类型_部队0001
    /// </summary>
    public const int Army0001 = 1020001;
}
/// <summary>
/// Shared interface colours. These are mutable static fields, not readonly, so assigning one
/// changes it for every user.
/// </summary>
public class ColorId
{
    /// <summary>
    /// 0.50980395 equals 130/255, the same value as gary.
    /// </summary>
    public static UnityEngine.Color mColorGrey = new UnityEngine.Color(0.50980395f, 0.50980395f, 0.50980395f, 1);
    /// <summary>
    /// With the three-argument constructor, alpha defaults to 1.
    /// </summary>
    public static UnityEngine.Color mColorRed = new UnityEngine.Color(0.6784314f, 0.17254902f, 0.14901961f);
    /// <summary>
    /// This holds the same value as redYellow.
    /// </summary>
    public static UnityEngine.Color mColorOrange = new UnityEngine.Color(0.96862745f, 0.87058824f, 0.63529414f, 1.0f);
    public static UnityEngine.Color mapPlayer = new UnityEngine.Color(1f, 1f, 1f, 1f);
    public static UnityEngine.Color mapAlliancePlayer = new UnityEngine.Color(0.27450982f, 0.7019608f, 1f, 1f);
    public static UnityEngine.Color mapMy = new UnityEngine.Color(1f, 0.85490197f, 0.4117647f, 1f);
    public static UnityEngine.Color mapPlayerRed = new UnityEngine.Color(1f, 0f, 0f, 1f);
    public static UnityEngine.Color InformationGreen = new UnityEngine.Color(148/255F, 219/255F, 119/255F, 1f);
    /// <summary>
    /// 0xa9 is 169, so each channel is 169/255, about 0.663. This equals tabGrey.
    /// </summary>
    public static UnityEngine.Color InformationGrey = new UnityEngine.Color(0xa9 / 255F , 0xa9 / 255F , 0xa9 / 255F , 1f);
    /// <summary>
    /// 0xe1 is 225, so red is 225/255, about 0.882.
    /// </summary>
    public static UnityEngine.Color InformationRed = new UnityEngine.Color(0xe1 / 255F , 98/ 255F , 106 / 255F , 1f);
    /// <summary>
    /// 82/255 and 25/255 are the same as 0x52 and 0x19 in chatName, so both colours are equal.
    /// </summary>
    public static UnityEngine.Color blackRed = new UnityEngine.Color(82/ 255F, 25 / 255F, 0, 1f);
    /// <summary>
    /// 灰色
    /// </summary>
    public static UnityEngine.Color gary = new UnityEngine.Color(130 / 255F, 130 / 255F, 130 / 255F, 1f);
    /// <summary>
    /// 红黄色
    /// </summary>
    public static UnityEngine.Color redYellow = new UnityEngine.Color(0.96862745f, 0.87058824f, 0.63529414f, 1);
    /// <summary>
    /// 白黄色
    /// </summary>
    public static UnityEngine.Color whiteYellow = new UnityEngine.Color(1f, 0.972549f, 0.73333335f, 1);
    /// <summary>
    /// 标签页正常状态
    /// </summary>
    public static UnityEngine.Color tabNormal = new UnityEngine.Color(156 / 255F , 123/255F , 52/ 255F , 1f);
    /// <summary>
    /// 标签页选中状态
    /// </summary>
    public static UnityEngine.Color tabSelect = new UnityEngine.Color(1f,244/255F,190/255F,1f);
    /// <summary>
    /// 标签页无效状态
    /// </summary>
    public static UnityEngine.Color tabGrey = new UnityEngine.Color(0xa9 /255F, 0xa9 /255F, 0xa9 /255F, 1f);
    /// <summary>
    /// 发言玩家名称
    /// </summary>
    public static UnityEngine.Color chatName = new UnityEngine.Color(0x52  /255F, 0x19/255F, 0/255F, 1f);


}

/// <summary>
/// 拖拽类型
/// </summary>
public class DragItemType
{
    /// <summary>
    /// 战报
    /// 
    /// </summary>
    public const int WarReport = 1;
    /// <summary>
    /// 情报
    /// </summary>
    public const int Information = 2;
    /// <summary>
    /// 联盟邀请
    /// </summary>
    public const int InfoAlliInvite = 3;
    /// <summary>
    /// 侦查报告
    /// </summary>
    public const int SpyReport = 4;
    /// <summary>
    /// 好友
    /// </summary>
    public const int Friend = 5;
    /// <summary>
    /// 好友申请
    /// </summary>
    public const int FriendNew = 6;
    /// <summary>
    /// 系统情报
    /// </summary>
    public const int SystemInfo = 7;
    /// <summary>
    /// 收藏夹
    /// </summary>
    public const int Favorites = 8;
    /// <summary>
    /// 医院情报
    /// </summary>
    public const int HospitalInfo = 9;
    /// <summary>
    /// 联盟申请消息
    /// </summary>
    public const int AllianceMsgApply = 10;

}
#region GuideId

/// <summary>
/// 引导ID
/// </summary>
public class GuideId
{

    /// <summary>
    /// 格子9101
    /// </summary>
    public const int Grid_9101 = 9101;
    /// <summary>
    /// 格子9104
    /// </summary>
    public const int Grid_9104 = 9104;
    /// <summary>
    /// 格子9105
    /// </summary>
    public const int Grid_9105 = 9105;
    /// <summary>
    /// 格子9201
    /// </summary>
    public const int Grid_9201 = 9201;
    /// <summary>
    /// 格子9301
    /// </summary>
    public const int Grid_9301 = 9301;
    /// <summary>
    /// 格子9302
    /// </summary>
    public const int Grid_9302 = 9302;
    
    /// <summary>
    /// 格子Other5
    /// </summary>
    public const int Grid_Other5 = 5;
    /// <summary>
    /// 格子Other7
    /// </summary>
    public const int Grid_Other7 = 7;
    /// <summary>
    /// 引导_101
    /// </summary>
    public const int Guide_101 = 101;


    /// <summary>
    /// 引导_102
    /// </summary>
    public const int Guide_102 = 102;

    /// <summary>
    /// 引导_103
    /// </summary>
    public const int Guide_103 = 103;

    /// <summary>
    /// 引导_104
    /// </summary>
    public const int Guide_104 = 104;

    /// <summary>
    /// 引导_105
    /// </summary>
    public const int Guide_105 = 105;

    /// <summary>
    /// 引导_201
    /// </summary>
    public const int Guide_201 = 201;

    /// <summary>
    /// 引导_202
    /// </summary>
    public const int Guide_202 = 202;

    /// <summary>
    /// 引导_203
    /// </summary>
    public const int Guide_203 = 203;

    /// <summary>
    /// 引导_204
    /// </summary>
    public const int Guide_204 = 204;

    /// <summary>
    /// 引导_205
    /// </summary>
    public const int Guide_205 = 205;

    /// <summary>
    /// 引导_206
    /// </summary>
    public const int Guide_206 = 206;

    /// <summary>
    /// 引导_207
    /// </summary>
    public const int Guide_207 = 207;


    /// <summary>
    /// Constants are copied into the code that references them at compile time, so changing one of
    /// these values requires rebuilding every caller.
    /// </summary>
    public const int Guide_300 = 300;

    /// <summary>
    /// 引导_301
    /// </summary>
    public const int Guide_301 = 301;

    /// <summary>
    /// 引导_302
    /// </summary>
    public const int Guide_302 = 302;

    /// <summary>
    /// 引导_303
    /// </summary>
    public const int Guide_303 = 303;

    /// <summary>
    /// 引导_304
    /// </summary>
    public const int Guide_304 = 304;

    /// <summary>
    /// 引导_305
    /// </summary>
    public const int Guide_305 = 305;

    /// <summary>
    /// 引导_306
    /// </summary>
    public const int Guide_306 = 306;

    /// <summary>
    /// 引导_307
    /// </summary>
    public const int Guide_307 = 307;

    /// <summary>
    /// 引导_401
    /// </summary>
    public const int Guide_401 = 401;

    /// <summary>
    /// 引导_402
    /// </summary>
    public const int Guide_402 = 402;

    /// <summary>
    /// 引导_403
    /// </summary>
    public const int Guide_403 = 403;

    /// <summary>
    /// 引导_404
    /// </summary>
    public const int Guide_404 = 404;

    /// <summary>
    /// 引导_405
    /// </summary>
    public const int Guide_405 = 405;

    /// <summary>
    /// 引导_406
    /// </summary>
    public const int Guide_406 = 406;

    /// <summary>
    /// 引导_407
    /// </summary>
    public const int Guide_407 = 407;

    /// <summary>
    /// 引导_408
    /// </summary>
    public const int Guide_408 = 408;

    /// <summary>
    /// 引导_409
    /// </summary>
    public const int Guide_409 = 409;

    /// <summary>
    /// 引导_410
    /// </summary>
    public const int Guide_410 = 410;

    /// <summary>
    /// 引导_411
    /// </summary>
    public const int Guide_411 = 411;

    /// <summary>
    /// 引导_501
    /// </summary>
    public const int Guide_501 = 501;

    /// <summary>
    /// 引导_502
    /// </summary>
    public const int Guide_502 = 502;

    /// <summary>
    /// 引导_503
    /// </summary>
    public const int Guide_503 = 503;

    /// <summary>
    /// 引导_504
    /// </summary>
    public const int Guide_504 = 504;

    /// <summary>
    /// 引导_505
    /// </summary>
    public const int Guide_505 = 505;

    /// <summary>
    /// 引导_506
    /// </summary>
    public const int Guide_506 = 506;

    /// <summary>
    /// 引导_507
    /// </summary>
    public const int Guide_507 = 507;

    /// <summary>
    /// 引导_508
    /// </summary>
    public const int Guide_508 = 508;

    /// <summary>
    /// 引导_509
    /// </summary>
    public const int Guide_509 = 509;

    /// <summary>
    /// 引导_510
    /// </summary>
    public const int Guide_510 = 510;

    /// <summary>
    /// 引导_601
    /// </summary>
    public const int Guide_601 = 601;

    /// <summary>
    /// 引导_602
    /// </summary>
    public const int Guide_602 = 602;

    /// <summary>
    /// 引导_603
    /// </summary>
    public const int Guide_603 = 603;

    /// <summary>
    /// 引导_604
    /// </summary>
    public const int Guide_604 = 604;

    /// <summary>
    /// 引导_605
    /// </summary>
    public const int Guide_605 = 605;

    /// <summary>
    /// 引导_606
    /// </summary>
    public const int Guide_606 = 606;

    /// <summary>
    /// 引导_607
    /// </summary>
    public const int Guide_607 = 607;

    /// <summary>
    /// 引导_608
    /// </summary>
    public const int Guide_608 = 608;

    /// <summary>
    /// 引导_609
    /// </summary>
    public const int Guide_609 = 609;

    /// <summary>
    /// 引导_610
    /// </summary>
    public const int Guide_610 = 610;

    /// <summary>
    /// 引导_701
    /// </summary>
    public const int Guide_701 = 701;

    /// <summary>
    /// 引导_702
    /// </summary>
    public const int Guide_702 = 702;

    /// <summary>
    /// 引导_703
    /// </summary>
    public const int Guide_703 = 703;

    /// <summary>
    /// 引导_704
    /// </summary>
    public const int Guide_704 = 704;

    /// <summary>
    /// 引导_705
    /// </summary>
    public const int Guide_705 = 705;

    /// <summary>
    /// 引导_706
    /// </summary>
    public const int Guide_706 = 706;

    /// <summary>
    /// 引导_707
    /// </summary>
    public const int Guide_707 = 707;

    /// <summary>
    /// 引导_708
    /// </summary>
    public const int Guide_708 = 708;

    /// <summary>
    /// 引导_709
    /// </summary>
    public const int Guide_709 = 709;

    /// <summary>
    /// 引导_1001
    /// </summary>
    public const int Guide_1001 = 1001;

    /// <summary>
    /// 引导_1002
    /// </summary>
    public const int Guide_1002 = 1002;

    /// <summary>
    /// 引导_1003
    /// </summary>
    public const int Guide_1003 = 1003;

    /// <summary>
    /// 引导_1011
    /// </summary>
    public const int Guide_1011 = 1011;

    /// <summary>
    /// 引导_2035
    /// </summary>
    public const int Guide_2035 = 2035;

    /// <summary>
    /// 引导_2036
    /// </summary>
    public const int Guide_2036 = 2036;

    /// <summary>
    /// 引导_2301
    /// </summary>
    public const int Guide_2301 = 2301;

    /// <summary>
    /// 引导_2302
    /// </summary>
    public const int Guide_2302 = 2302;

    /// <summary>
    /// 引导_2311
    /// </summary>
    public const int Guide_2311 = 2311;

    /// <summary>
    /// 引导_2312
    /// </summary>
    public const int Guide_2312 = 2312;

    /// <summary>
    /// 引导_2313
    /// </summary>
    public const int Guide_2313 = 2313;

    /// <summary>
    /// 引导_2314
    /// </summary>
    public const int Guide_2314 = 2314;

    /// <summary>
    /// 引导_2315
    /// </summary>
    public const int Guide_2315 = 2315;

    /// <summary>
    /// 引导_2316
    /// </summary>
    public const int Guide_2316 = 2316;

    /// <summary>
    /// 引导_2321
    /// </summary>
    public const int Guide_2321 = 2321;

    /// <summary>
    /// 引导_2322
    /// </summary>
    public const int Guide_2322 = 2322;

    /// <summary>
    /// 引导_2331
    /// </summary>
    public const int Guide_2331 = 2331;

    /// <summary>
    /// 引导_2332
    /// </summary>
    public const int Guide_2332 = 2332;

    /// <summary>
    /// 引导_2333
    /// </summary>
    public const int Guide_2333 = 2333;

    /// <summary>
    /// 引导_2334
    /// </summary>
    public const int Guide_2334 = 2334;

    /// <summary>
    /// 引导_2335
    /// </summary>
    public const int Guide_2335 = 2335;

    /// <summary>
    /// 引导_2341
    /// </summary>
    public const int Guide_2341 = 2341;

    /// <summary>
    /// 引导_2342
    /// </summary>
    public const int Guide_2342 = 2342;

    /// <summary>
    /// 引导_2343
    /// </summary>
    public const int Guide_2343 = 2343;

    /// <summary>
    /// 引导_2344
    /// </summary>
    public const int Guide_2344 = 2344;

    /// <summary>
    /// 引导_2345
    /// </summary>
    public const int Guide_2345 = 2345;

    /// <summary>
    /// 引导_2346
    /// </summary>
    public const int Guide_2346 = 2346;

    /// <summary>
    /// 引导_2351
    /// </summary>
    public const int Guide_2351 = 2351;

    /// <summary>
    /// 引导_2352
    /// </summary>
    public const int Guide_2352 = 2352;

    /// <summary>
    /// 引导_2353
    /// </summary>
    public const int Guide_2353 = 2353;

    /// <summary>
    /// 引导_2354
    /// </summary>
    public const int Guide_2354 = 2354;

    /// <summary>
    /// 引导_2355
    /// </summary>
    public const int Guide_2355 = 2355;

    /// <summary>
    /// 引导_2356
    /// </summary>
    public const int Guide_2356 = 2356;

    /// <summary>
    /// 引导_2357
    /// </summary>
    public const int Guide_2357 = 2357;

    /// <summary>
    /// 引导_2361
    /// </summary>
    public const int Guide_2361 = 2361;

    /// <summary>
    /// 引导_2362
    /// </summary>
    public const int Guide_2362 = 2362;

    /// <summary>
    /// 引导_2363
    /// </summary>
    public const int Guide_2363 = 2363;

    /// <summary>
    /// 引导_2364
    /// </summary>
    public const int Guide_2364 = 2364;

    /// <summary>
    /// 引导_2365
    /// </summary>
    public const int Guide_2365 = 2365;

    /// <summary>
    /// 引导_2371
    /// </summary>
    public const int Guide_2371 = 2371;

    /// <summary>
    /// 引导_2372
    /// </summary>
    public const int Guide_2372 = 2372;

    /// <summary>
    /// 引导_2373
    /// </summary>
    public const int Guide_2373 = 2373;

    /// <summary>
    /// 引导_2374
    /// </summary>
    public const int Guide_2374 = 2374;

    /// <summary>
    /// 引导_2381
    /// </summary>
    public const int Guide_2381 = 2381;

    /// <summary>
    /// 引导_2382
    /// </summary>
    public const int Guide_2382 = 2382;

    /// <summary>
    /// 引导_2383
    /// </summary>
    public const int Guide_2383 = 2383;

    /// <summary>
    /// 引导_2384
    /// </summary>
    public const int Guide_2384 = 2384;

    /// <summary>
    /// 引导_2391
    /// </summary>
    public const int Guide_2391 = 2391;

    /// <summary>
    /// 引导_2401
    /// </summary>
    public const int Guide_2401 = 2401;

    /// <summary>
    /// 引导_2402
    /// </summary>
    public const int Guide_2402 = 2402;
    /// <summary>
    /// 引导_2411
    /// </summary>
    public const int Guide_2411 = 2411;

    /// <summary>
    /// 引导_2412
    /// </summary>
    public const int Guide_2412 = 2412;

}

#endregion
/// <summary>
/// 物品id
/// </summary>
public class ItemId
{
    /// <summary>
    /// 物品_1040001
    /// <para>神行符</para>
    /// <para>迁城到60-1000级之间的任意野地</para>
    /// </summary>
    public const int AdvancedMoveCity = 1040001;

    /// <summary>
    /// 物品_1040002
    /// <para>进军号角</para>
    /// <para>加速部队行军速度(点击后选择部队行军)</para>
    /// </summary>
    public const int WarHorn = 1040002;

    /// <summary>
    /// 物品_1040003
    /// <para>万能钥匙</para>
    /// <para>可以解锁2小时内即将解锁的城市区域,如果赠送的单个玩家的城市总数不超过1个</para>
    /// </summary>
    public const int Mnst = 1040003;

    /// <summary>
    /// <para>重建黄符</para>
    /// <para>使用后银币减少多少时间自动立刻完成建造</para>
    /// </summary>
    public const int BuildChangePos = 1040004;

    /// <summary>
    /// <para>神行号角
    ///</para>
    /// <para>加速非急行军部队的行军速度, 可预约使用, 行军中的部队可以使用</para>
    /// </summary>
    public const int MarchAcc = 1040006;

    /// <summary>
    /// <para>加速撤退
    ///</para>
    /// <para>可预约撤退, 加速行军中的部队时间, 并避免该场战斗中首位部队的伤亡</para>
    /// </summary>
    public const int MarchRecall = 1040007;

    /// <summary>
    /// <para>加速铜表
    ///</para>
    /// <para>加速非急行军部队的行军速度, 部队需要处于行军状态才能使用</para>
    /// </summary>
    public const int AdvancedMarchAcc = 1040008;

    /// <summary>
    /// <para>急行撤退
    ///</para>
    /// <para>可以撤退行军中的部队, 并加速行军时间, 不能撤退急行军部队</para>
    /// </summary>
    public const int AdvancedMarchRecall = 1040009;

    /// <summary>
    /// <para>万能工具
    ///</para>
    /// <para>加速铸造, 治疗时间</para>
    /// </summary>
    public const int FiveAlmightyAcc = 1040101;

    /// <summary>
    /// <para>工程学
    ///</para>
    /// <para>加速建设时间</para>
    /// </summary>
    public const int FiveBuildAcc = 1040201;

    /// <summary>
    /// <para>洗名卡
    ///</para>
    /// <para>重置角色姓名</para>
    /// </summary>
    public const int ChangeName = 1042501;

    /// <summary>
    /// 金矿加速
    /// </summary>
    public const int GoldOreAcc = 1041501;

    /// <summary>
    /// 伐木厂加速
    /// </summary>
    public const int SawmillAcc = 1041601;

    /// <summary>
    /// 采石场加速
    /// </summary>
    public const int QuarryAcc = 1041701;

    /// <summary>
    /// 铁矿加速
    /// </summary>
    public const int IronOreAcc = 1041801;

    /// <summary>
    /// 增加城防值道具
    /// </summary>
    public const int AddCityDefence = 1042401;

    /// <summary>
    /// <para>迁城令
    ///</para>
    /// <para>迁城的时候使用, 该道具可免疫迁城的部队, 和攻击</para>
    /// <para>免疫迁城的部队</para>
    /// </summary>
    public const int MoveCity = 1041901;

    /// <summary>
    /// <para>联盟迁城前往非联盟建筑
    ///</para>
    /// <para>联盟迁城前往非联盟建筑</para>
    /// </summary>
    public const int AllianceMoveCity = 1042001;

    /// <summary>
    /// <para>银子
    ///</para>
    /// <para>抛熔金币</para>
    /// </summary>
    public const int LuckyCoin = 1043419;

    /// <summary>
    /// <para>幸运抽奖券
    ///</para>
    /// <para>参与幸运抽奖</para>
    /// </summary>
    public const int LotteryTicket = 1043520;

    /// <summary>
    /// <para>被击杀收集盒
    ///</para>
    /// <para>用于收集玩家的野蛮死亡场观看回放</para>
    /// </summary>
    public const int CollectionBox = 1044101;
    /// <summary>
    /// 钻石队列
    /// </summary>
    public const int DiamondQueue = -100;
}
