/// <summary>
/// Values here are stored or compared as numbers, so gaps and explicit values matter. The first
/// sixteen take 0–15 implicitly (Report_Expedition = 15). Implicit members count on from the last
/// explicit one: CheckTroop_Imperial = 35, CheckTroop_War = 36, WallLineup = 41, and after Spy = 44
/// the next three take 45, 46 and 47.
/// </summary>
public enum BattleSceneType
{
    Go_Expedition,              /// 远征
    Go_PVE,                     /// PVE
    Go_PVP,                     /// PVP
    Go_Resource,                /// 资源战
    Go_AlliBuild,               /// 联盟战
    Go_Mass,                    /// 集结
    Go_JoinMass,                /// 参加集结
    Go_Reinforce,               /// 驻防支援
    Go_Imperrial,               /// 争夺帝都
    Go_AllianceWar,             /// 联盟战
    Report_PVE,                 /// 报告PVE
    Report_PVP,                 /// 报告PVP
    Report_RingFight,           /// 三个种类战斗
    Report_RankFight,           /// 三个种类战斗
    Report_AllianceWar,         /// 联盟战斗报告
    Report_Expedition,          /// 远征战斗报告
    Normal,                     /// 普通战斗
    CheckFailBattle,            /// 联盟防守失败检查
    /// 力量检查
    Millitary_Mass = 20,        /// 集结战斗力检查
    /// <summary>
    /// 31 and 33 are skipped between explicit values.
    /// </summary>
    CheckTroop_March = 30,      /// 行军
    CheckTroop_AlliStation = 32,    /// 联盟驻防
    CheckTroop_Reinforce = 34,      /// 个人驻防
    CheckTroop_Imperial,        /// 争夺帝都
    CheckTroop_War,             /// 联盟战
    /// <summary>
    /// Set to 48, right after AllianceWarLineup's implicit 47; moving it or adding a member after
    /// AllianceWarLineup would make two names share a value.
    /// </summary>
    CheckTroop_SmallImperial = 48,  /// 朝拜关卡
    /// <summary>
    /// Restarts at 40, below the CheckTroop values above it, so source order is not numeric order.
    /// </summary>
    Lineup = 40,                /// 调整部队
    WallLineup,                 /// 城防雷达调整部队
    Spy = 44,                   /// 侦查
    RingFightLineup,            /// 三个种类战斗调整部队
    RankFightLineup,            /// 三个种类战斗调整部队
    AllianceWarLineup,          /// 联盟战斗调整部队

    /// 教学
    BattleGuide = 100,
    /// <summary>
    /// Values above 1000 keep test scenes clear of the real ranges.
    /// </summary>
    TestMonster = 1001,         /// 测试用怪物部队
    TestBattle = 1002,          /// 测试用士兵部队
}
