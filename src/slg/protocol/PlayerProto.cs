/*
 * Declares two protobuf-net enums: PlayerPushId, a set of numeric ids in the 501xx range, and
 * PlayerLordInfoType, a set of stat keys numbered 1 to 74. Each member carries a ProtoEnum
 * attribute whose Name repeats the member name and whose Value repeats the C# constant, so the
 * schema name, the number and the code name agree. The binary protobuf encoding writes the number,
 * not the name. The numbers are therefore what must stay fixed for any peer built from the same
 * schema.
 */
using ProtoBuf;
namespace slg.protocol
{
  /// <summary>
  /// Ids run from 50101 upward but in three blocks: 50101 to 50104, then 50110 alone, then 50120 to
  /// 50137. A new id can't be taken as the integer after the last member without checking the whole
  /// range, and nothing in this enum marks the gaps as reserved.
  /// </summary>
  [ProtoContract(Name = @"PlayerPushId")]
  public enum PlayerPushId    
  {
    
    /// <summary>
    /// Keep the attribute Value and the constant after the equals sign equal, so the schema number
    /// and the C# value can't disagree.
    /// </summary>
    [ProtoEnum(Name = @"PLAYRE_DATA_PUSH", Value = 50101)]
    PLAYRE_DATA_PUSH = 50101,
    
    [ProtoEnum(Name = @"PROPERTY_CHANGE_PUSH", Value = 50102)]
    PROPERTY_CHANGE_PUSH = 50102,
    
    [ProtoEnum(Name = @"PLAYER_LEVEL_UP_PUSH", Value = 50103)]
    PLAYER_LEVEL_UP_PUSH = 50103,
    
    [ProtoEnum(Name = @"PLAYER_PROTECT_PUSH", Value = 50104)]
    PLAYER_PROTECT_PUSH = 50104,
    
    [ProtoEnum(Name = @"PLAYER_RELOGIN", Value = 50110)]
    PLAYER_RELOGIN = 50110,
    
    /// <summary>
    /// Starts the third block; from here the values are consecutive through 50137.
    /// </summary>
    [ProtoEnum(Name = @"PLAYER_COUNT_PUSH", Value = 50120)]
    PLAYER_COUNT_PUSH = 50120,
    
    [ProtoEnum(Name = @"PLAYER_BATTLE_PUSH", Value = 50121)]
    PLAYER_BATTLE_PUSH = 50121,
    
    [ProtoEnum(Name = @"PLAYER_TALENT_PUSH", Value = 50122)]
    PLAYER_TALENT_PUSH = 50122,
    
    [ProtoEnum(Name = @"PLAYER_VIP_PUSH", Value = 50123)]
    PLAYER_VIP_PUSH = 50123,
    
    [ProtoEnum(Name = @"PLAYER_VIP_ACTIVE_PUSH", Value = 50124)]
    PLAYER_VIP_ACTIVE_PUSH = 50124,
    
    [ProtoEnum(Name = @"PLAYER_SYS_TIME_PUSH", Value = 50125)]
    PLAYER_SYS_TIME_PUSH = 50125,
    
    [ProtoEnum(Name = @"PLAYER_ONLINE_OTHER_DAY", Value = 50126)]
    PLAYER_ONLINE_OTHER_DAY = 50126,
    
    [ProtoEnum(Name = @"PLAYER_GUIDE_PUSH", Value = 50127)]
    PLAYER_GUIDE_PUSH = 50127,
    
    [ProtoEnum(Name = @"PLAYER_AGE_PUSH", Value = 50128)]
    PLAYER_AGE_PUSH = 50128,
    
    [ProtoEnum(Name = @"PLAYER_EXILE_PUSH", Value = 50129)]
    PLAYER_EXILE_PUSH = 50129,
    
    [ProtoEnum(Name = @"PLAYER_ICON_CHANGE_PUSH", Value = 50130)]
    PLAYER_ICON_CHANGE_PUSH = 50130,
    
    [ProtoEnum(Name = @"PLAYER_IMAGE_CHANGE_PUSH", Value = 50131)]
    PLAYER_IMAGE_CHANGE_PUSH = 50131,
    
    [ProtoEnum(Name = @"PLAYER_RED_POING_PUSH", Value = 50132)]
    PLAYER_RED_POING_PUSH = 50132,
    
    [ProtoEnum(Name = @"PLAYER_BANK_INTEREST_PUSH", Value = 50133)]
    PLAYER_BANK_INTEREST_PUSH = 50133,
    
    [ProtoEnum(Name = @"PLAYER_ANNOUNCEMENT_PUSH", Value = 50134)]
    PLAYER_ANNOUNCEMENT_PUSH = 50134,
    
    [ProtoEnum(Name = @"PLAYER_MONSTER_KILL_LEVEL_PUSH", Value = 50135)]
    PLAYER_MONSTER_KILL_LEVEL_PUSH = 50135,
    
    [ProtoEnum(Name = @"PLAYER_CHAPTER_PUSH", Value = 50136)]
    PLAYER_CHAPTER_PUSH = 50136,
    
    /// <summary>
    /// Last member has no trailing comma, so adding a member after it means adding one here.
    /// </summary>
    [ProtoEnum(Name = @"PLAYER_ONLINE_KICKED_PUSH", Value = 50137)]
    PLAYER_ONLINE_KICKED_PUSH = 50137
  }
  
  /// <summary>
  /// Stat keys are numbered 1 to 74 with no gaps, in declaration order. Like every enum in these
  /// files, it has no member with value 0. default(PlayerLordInfoType) is therefore 0 and matches
  /// no named member.
  /// </summary>
  [ProtoContract(Name = @"PlayerLordInfoType")]
  public enum PlayerLordInfoType    
  {
    
    /// <summary>
    /// Resource keys come in OUTPUT/SPEED pairs for gold, wood, stone and iron, from 1 to 8. The
    /// next two break the pairing: 9 exists only as GASOLINE_OUTPUT and 10 only as DIAMOND_SPEED.
    /// Deriving a SPEED key as its OUTPUT key plus one holds only for the first eight.
    /// </summary>
    [ProtoEnum(Name = @"GOLD_OUTPUT", Value = 1)]
    GOLD_OUTPUT = 1,
    
    [ProtoEnum(Name = @"GOLD_SPEED", Value = 2)]
    GOLD_SPEED = 2,
    
    [ProtoEnum(Name = @"WOOD_OUTPUT", Value = 3)]
    WOOD_OUTPUT = 3,
    
    [ProtoEnum(Name = @"WOOD_SPEED", Value = 4)]
    WOOD_SPEED = 4,
    
    [ProtoEnum(Name = @"STONE_OUTPUT", Value = 5)]
    STONE_OUTPUT = 5,
    
    [ProtoEnum(Name = @"STONE_SPEED", Value = 6)]
    STONE_SPEED = 6,
    
    [ProtoEnum(Name = @"IRON_OUTPUT", Value = 7)]
    IRON_OUTPUT = 7,
    
    [ProtoEnum(Name = @"IRON_SPEED", Value = 8)]
    IRON_SPEED = 8,
    
    [ProtoEnum(Name = @"GASOLINE_OUTPUT", Value = 9)]
    GASOLINE_OUTPUT = 9,
    
    [ProtoEnum(Name = @"DIAMOND_SPEED", Value = 10)]
    DIAMOND_SPEED = 10,
    
    [ProtoEnum(Name = @"MARCH_SPEED", Value = 11)]
    MARCH_SPEED = 11,
    
    /// <summary>
    /// Capacities 12 to 15 follow the same resource order as 1 to 8: gold, wood, stone, iron.
    /// </summary>
    [ProtoEnum(Name = @"WAREHOUSE_CAPACITY_GOLD", Value = 12)]
    WAREHOUSE_CAPACITY_GOLD = 12,
    
    [ProtoEnum(Name = @"WAREHOUSE_CAPACITY_WOOD", Value = 13)]
    WAREHOUSE_CAPACITY_WOOD = 13,
    
    [ProtoEnum(Name = @"WAREHOUSE_CAPACITY_STONE", Value = 14)]
    WAREHOUSE_CAPACITY_STONE = 14,
    
    [ProtoEnum(Name = @"WAREHOUSE_CAPACITY_IRON", Value = 15)]
    WAREHOUSE_CAPACITY_IRON = 15,
    
    [ProtoEnum(Name = @"MARCH_QUEUE_NUM", Value = 16)]
    MARCH_QUEUE_NUM = 16,
    
    [ProtoEnum(Name = @"CARRY_ARMY_NUM", Value = 17)]
    CARRY_ARMY_NUM = 17,
    
    [ProtoEnum(Name = @"ARMY_NUM_LIMIT", Value = 18)]
    ARMY_NUM_LIMIT = 18,
    
    /// <summary>
    /// From 19 to 32 the members alternate ATK then HP. Each ATK has an odd value and its HP the
    /// next even value, e.g. INFANTRY_ATK 23 and INFANTRY_HP 24.
    /// </summary>
    [ProtoEnum(Name = @"ARMY_ATK", Value = 19)]
    ARMY_ATK = 19,
    
    [ProtoEnum(Name = @"ARMY_HP", Value = 20)]
    ARMY_HP = 20,
    
    [ProtoEnum(Name = @"HERO_ATK", Value = 21)]
    HERO_ATK = 21,
    
    [ProtoEnum(Name = @"HERO_HP", Value = 22)]
    HERO_HP = 22,
    
    [ProtoEnum(Name = @"INFANTRY_ATK", Value = 23)]
    INFANTRY_ATK = 23,
    
    [ProtoEnum(Name = @"INFANTRY_HP", Value = 24)]
    INFANTRY_HP = 24,
    
    [ProtoEnum(Name = @"ARCHER_ATK", Value = 25)]
    ARCHER_ATK = 25,
    
    [ProtoEnum(Name = @"ARCHER_HP", Value = 26)]
    ARCHER_HP = 26,
    
    [ProtoEnum(Name = @"CAVALRY_ATK", Value = 27)]
    CAVALRY_ATK = 27,
    
    [ProtoEnum(Name = @"CAVALRY_HP", Value = 28)]
    CAVALRY_HP = 28,
    
    [ProtoEnum(Name = @"SIEGE_ATK", Value = 29)]
    SIEGE_ATK = 29,
    
    [ProtoEnum(Name = @"SIEGE_HP", Value = 30)]
    SIEGE_HP = 30,
    
    [ProtoEnum(Name = @"ARMOURED_ATK", Value = 31)]
    ARMOURED_ATK = 31,
    
    [ProtoEnum(Name = @"ARMOURED_HP", Value = 32)]
    ARMOURED_HP = 32,
    
    /// <summary>
    /// POWER_TOTAL at 33 is followed by six POWER_ keys, 34 to 39.
    /// </summary>
    [ProtoEnum(Name = @"POWER_TOTAL", Value = 33)]
    POWER_TOTAL = 33,
    
    [ProtoEnum(Name = @"POWER_BUILDING", Value = 34)]
    POWER_BUILDING = 34,
    
    [ProtoEnum(Name = @"POWER_HERO", Value = 35)]
    POWER_HERO = 35,
    
    [ProtoEnum(Name = @"POWER_ARMY", Value = 36)]
    POWER_ARMY = 36,
    
    [ProtoEnum(Name = @"POWER_MACHINE", Value = 37)]
    POWER_MACHINE = 37,
    
    [ProtoEnum(Name = @"POWER_TECH", Value = 38)]
    POWER_TECH = 38,
    
    [ProtoEnum(Name = @"POWER_EQUIPMENT", Value = 39)]
    POWER_EQUIPMENT = 39,
    
    /// <summary>
    /// MIL_ keys 40 to 44 and CITY_ keys 45 to 60 are grouped by prefix. MIL_PVE_MARCH_SPEED at 74
    /// carries the MIL_ prefix but sits at the very end, so a prefix group can't be found from a
    /// numeric range alone.
    /// </summary>
    [ProtoEnum(Name = @"MIL_ARMY_TRAIN_LIMIT", Value = 40)]
    MIL_ARMY_TRAIN_LIMIT = 40,
    
    [ProtoEnum(Name = @"MIL_ARMY_TRAIN_SPEED", Value = 41)]
    MIL_ARMY_TRAIN_SPEED = 41,
    
    [ProtoEnum(Name = @"MIL_MARCH_SPEED", Value = 42)]
    MIL_MARCH_SPEED = 42,
    
    [ProtoEnum(Name = @"MIL_ARMY_LOAD", Value = 43)]
    MIL_ARMY_LOAD = 43,
    
    [ProtoEnum(Name = @"MIL_HERO_EXP", Value = 44)]
    MIL_HERO_EXP = 44,
    
    [ProtoEnum(Name = @"CITY_BUILDING_BUILD_SPEED", Value = 45)]
    CITY_BUILDING_BUILD_SPEED = 45,
    
    [ProtoEnum(Name = @"CITY_TECH_STUDY_SPEED", Value = 46)]
    CITY_TECH_STUDY_SPEED = 46,
    
    [ProtoEnum(Name = @"CITY_WALL_HP", Value = 47)]
    CITY_WALL_HP = 47,
    
    [ProtoEnum(Name = @"CITY_WALL_HP_ADD", Value = 48)]
    CITY_WALL_HP_ADD = 48,
    
    [ProtoEnum(Name = @"CITY_TOWER_POWER", Value = 49)]
    CITY_TOWER_POWER = 49,
    
    [ProtoEnum(Name = @"CITY_HOSPITAL_CURED_AMOUNT", Value = 50)]
    CITY_HOSPITAL_CURED_AMOUNT = 50,
    
    [ProtoEnum(Name = @"CITY_HOSPITAL_CURED_SPEED", Value = 51)]
    CITY_HOSPITAL_CURED_SPEED = 51,
    
    [ProtoEnum(Name = @"CITY_HOSPITAL_CURED_COST", Value = 52)]
    CITY_HOSPITAL_CURED_COST = 52,
    
    [ProtoEnum(Name = @"CITY_MARKET_PROFIT", Value = 53)]
    CITY_MARKET_PROFIT = 53,
    
    [ProtoEnum(Name = @"CITY_MARKET_TRAFFIC", Value = 54)]
    CITY_MARKET_TRAFFIC = 54,
    
    [ProtoEnum(Name = @"CITY_MARKET_DIPLOMACY_AMOUNT", Value = 55)]
    CITY_MARKET_DIPLOMACY_AMOUNT = 55,
    
    [ProtoEnum(Name = @"CITY_SKILL_FENGSHOU", Value = 56)]
    CITY_SKILL_FENGSHOU = 56,
    
    [ProtoEnum(Name = @"CITY_SKILL_SUIJIQIANCHENG", Value = 57)]
    CITY_SKILL_SUIJIQIANCHENG = 57,
    
    [ProtoEnum(Name = @"CITY_SKILL_QUANJUNTUJI", Value = 58)]
    CITY_SKILL_QUANJUNTUJI = 58,
    
    [ProtoEnum(Name = @"CITY_SKILL_FENGKUANGCAIJI", Value = 59)]
    CITY_SKILL_FENGKUANGCAIJI = 59,
    
    [ProtoEnum(Name = @"CITY_SKILL_SIJIDAIFA", Value = 60)]
    CITY_SKILL_SIJIDAIFA = 60,
    
    [ProtoEnum(Name = @"COMMAND_DAY", Value = 61)]
    COMMAND_DAY = 61,
    
    [ProtoEnum(Name = @"ACHIEVEMENT_TOTAL", Value = 62)]
    ACHIEVEMENT_TOTAL = 62,
    
    [ProtoEnum(Name = @"ACHIEVEMENT_COMPLETE", Value = 63)]
    ACHIEVEMENT_COMPLETE = 63,
    
    /// <summary>
    /// BATTLE_ counters run from 64 to 73. The attack side has both a win key (66) and a lose key
    /// (67), while the defence side has only DEF_WIN (68). A defence loss count is not one of these
    /// keys.
    /// </summary>
    [ProtoEnum(Name = @"BATTLE_WIN_NUM", Value = 64)]
    BATTLE_WIN_NUM = 64,
    
    [ProtoEnum(Name = @"BATTLE_LOSE_NUM", Value = 65)]
    BATTLE_LOSE_NUM = 65,
    
    [ProtoEnum(Name = @"BATTLE_ATK_WIN_NUM", Value = 66)]
    BATTLE_ATK_WIN_NUM = 66,
    
    [ProtoEnum(Name = @"BATTLE_ATK_LOSE_NUM", Value = 67)]
    BATTLE_ATK_LOSE_NUM = 67,
    
    [ProtoEnum(Name = @"BATTLE_DEF_WIN_NUM", Value = 68)]
    BATTLE_DEF_WIN_NUM = 68,
    
    [ProtoEnum(Name = @"BATTLE_WIN_RATE", Value = 69)]
    BATTLE_WIN_RATE = 69,
    
    [ProtoEnum(Name = @"BATTLE_SCOUT_NUM", Value = 70)]
    BATTLE_SCOUT_NUM = 70,
    
    [ProtoEnum(Name = @"BATTLE_KILL_TROOP_NUM", Value = 71)]
    BATTLE_KILL_TROOP_NUM = 71,
    
    [ProtoEnum(Name = @"BATTLE_LOSS_TROOP_NUM", Value = 72)]
    BATTLE_LOSS_TROOP_NUM = 72,
    
    [ProtoEnum(Name = @"BATTLE_CURE_TROOP_NUM", Value = 73)]
    BATTLE_CURE_TROOP_NUM = 73,
    
    /// <summary>
    /// Highest stat key, 74; the enum has no member after it.
    /// </summary>
    [ProtoEnum(Name = @"MIL_PVE_MARCH_SPEED", Value = 74)]
    MIL_PVE_MARCH_SPEED = 74
  }
}
