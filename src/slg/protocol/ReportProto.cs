/*
 * Declares three protobuf-net enums for reports: push ids in the 517xx range, command ids in the
 * 17xx range, and ReportType categories numbered 1 to 18. Taking 50000 off the push values 51701
 * and 51702 puts them in the same hundred as the commands 1702 to 1707. That is a shared numbering
 * block, not a pairing by name: REPORT_READ_PUSH is 51702 while command 1702 is
 * REPORT_REWARD_TAKE.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"ReportPushId")]
  public enum ReportPushId    
  {
    
    [ProtoEnum(Name = @"REPORT_PROFILE_LIST_PUSH", Value = 51701)]
    REPORT_PROFILE_LIST_PUSH = 51701,
    
    [ProtoEnum(Name = @"REPORT_READ_PUSH", Value = 51702)]
    REPORT_READ_PUSH = 51702
  }
  
  /// <summary>
  /// Command values skip 1701 and 1704; no member here takes them.
  /// </summary>
  [ProtoContract(Name = @"ReportCommandId")]
  public enum ReportCommandId    
  {
    
    [ProtoEnum(Name = @"REPORT_REWARD_TAKE", Value = 1702)]
    REPORT_REWARD_TAKE = 1702,
    
    [ProtoEnum(Name = @"REPORT_DELETE", Value = 1703)]
    REPORT_DELETE = 1703,
    
    [ProtoEnum(Name = @"REPORT_DETAIL", Value = 1705)]
    REPORT_DETAIL = 1705,
    
    [ProtoEnum(Name = @"REPORT_READ_ALL", Value = 1706)]
    REPORT_READ_ALL = 1706,
    
    [ProtoEnum(Name = @"REPORT_OTHER_DETAIL", Value = 1707)]
    REPORT_OTHER_DETAIL = 1707
  }
  
  /// <summary>
  /// Values 1 to 18 are contiguous and in declaration order; default(ReportType) is 0, which is not
  /// a named member.
  /// </summary>
  [ProtoContract(Name = @"ReportType")]
  public enum ReportType    
  {
    
    [ProtoEnum(Name = @"REPORT_RESOURCE", Value = 1)]
    REPORT_RESOURCE = 1,
    
    [ProtoEnum(Name = @"REPORT_PVP_RESOURCE", Value = 2)]
    REPORT_PVP_RESOURCE = 2,
    
    [ProtoEnum(Name = @"REPORT_PVP_CITY", Value = 3)]
    REPORT_PVP_CITY = 3,
    
    [ProtoEnum(Name = @"REPORT_PVE_MONSTER", Value = 4)]
    REPORT_PVE_MONSTER = 4,
    
    [ProtoEnum(Name = @"REPORT_MARKET_TRADE", Value = 5)]
    REPORT_MARKET_TRADE = 5,
    
    [ProtoEnum(Name = @"REPORT_HOSPITAL_DEAD", Value = 6)]
    REPORT_HOSPITAL_DEAD = 6,
    
    [ProtoEnum(Name = @"REPORT_ALLIANCE_ATACK", Value = 7)]
    REPORT_ALLIANCE_ATACK = 7,
    
    [ProtoEnum(Name = @"REPORT_ALLIANCE_RESOURCE", Value = 8)]
    REPORT_ALLIANCE_RESOURCE = 8,
    
    [ProtoEnum(Name = @"REPORT_EVP", Value = 9)]
    REPORT_EVP = 9,
    
    [ProtoEnum(Name = @"REPORT_GVE", Value = 10)]
    REPORT_GVE = 10,
    
    [ProtoEnum(Name = @"REPORT_IMPERIAL_ATACK", Value = 11)]
    REPORT_IMPERIAL_ATACK = 11,
    
    [ProtoEnum(Name = @"REPORT_IMPERIAL_RESOURCE", Value = 12)]
    REPORT_IMPERIAL_RESOURCE = 12,
    
    [ProtoEnum(Name = @"REPORT_EXPEDITION", Value = 13)]
    REPORT_EXPEDITION = 13,
    
    [ProtoEnum(Name = @"REPORT_ARENA_CONTEST", Value = 14)]
    REPORT_ARENA_CONTEST = 14,
    
    [ProtoEnum(Name = @"REPORT_ARENA_DIVISION", Value = 15)]
    REPORT_ARENA_DIVISION = 15,
    
    /// <summary>
    /// Entries 16 and 17 share the ACTIVITY1 prefix. REPORT_SMALL_IMPERIAL_ATACK follows them at 18
    /// rather than sitting with the other IMPERIAL entries at 11 and 12, so report groups can't be
    /// inferred from value ranges.
    /// </summary>
    [ProtoEnum(Name = @"REPORT_ACTIVITY1_MONSTER", Value = 16)]
    REPORT_ACTIVITY1_MONSTER = 16,
    
    [ProtoEnum(Name = @"REPORT_ACTIVITY1_BOSS", Value = 17)]
    REPORT_ACTIVITY1_BOSS = 17,
    
    [ProtoEnum(Name = @"REPORT_SMALL_IMPERIAL_ATACK", Value = 18)]
    REPORT_SMALL_IMPERIAL_ATACK = 18
  }
}
