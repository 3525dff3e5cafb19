/*
 * Declares protobuf-net enums for spy reports: a result code (1 to 3), a target kind (1 to 2), one
 * push id and three command ids. The push id 51710 and command ids 1710 to 1712 continue the 517xx
 * and 17xx blocks used by the report enums. They come after those enums' highest values, 51702 and
 * 1707.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"ReportSpyResult")]
  public enum ReportSpyResult    
  {
    
    [ProtoEnum(Name = @"REPORT_SPY_SUCCESS", Value = 1)]
    REPORT_SPY_SUCCESS = 1,
    
    [ProtoEnum(Name = @"REPORT_SPY_ANTI", Value = 2)]
    REPORT_SPY_ANTI = 2,
    
    [ProtoEnum(Name = @"REPORT_SPY_NOT_FOUND", Value = 3)]
    REPORT_SPY_NOT_FOUND = 3
  }
  
  [ProtoContract(Name = @"ReportSpyType")]
  public enum ReportSpyType    
  {
    
    [ProtoEnum(Name = @"REPORT_SPY_CITY", Value = 1)]
    REPORT_SPY_CITY = 1,
    
    [ProtoEnum(Name = @"REPORT_SPY_RESOURCE", Value = 2)]
    REPORT_SPY_RESOURCE = 2
  }
  
  [ProtoContract(Name = @"ReportSpyPushId")]
  public enum ReportSpyPushId    
  {
    
    [ProtoEnum(Name = @"REPORT_SPY_PROFILE_LIST_PUSH", Value = 51710)]
    REPORT_SPY_PROFILE_LIST_PUSH = 51710
  }
  
  [ProtoContract(Name = @"ReportSpyCommandId")]
  public enum ReportSpyCommandId    
  {
    
    [ProtoEnum(Name = @"REPORT_SPY_DETAIL", Value = 1710)]
    REPORT_SPY_DETAIL = 1710,
    
    [ProtoEnum(Name = @"REPORT_SPY_READ", Value = 1711)]
    REPORT_SPY_READ = 1711,
    
    [ProtoEnum(Name = @"REPORT_SPY_DELETE", Value = 1712)]
    REPORT_SPY_DELETE = 1712
  }
}
