/*
 * Declares protobuf-net ids for resource buildings: one push id, 50401, and two command ids, 401
 * and 402. The push shares the 4xx block once 50000 is taken off it.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"ResourceBuildingPushId")]
  public enum ResourceBuildingPushId    
  {
    
    [ProtoEnum(Name = @"RESOURCE_BUILDING_LIST_PUSH", Value = 50401)]
    RESOURCE_BUILDING_LIST_PUSH = 50401
  }
  
  [ProtoContract(Name = @"ResourceBuildingCommandId")]
  public enum ResourceBuildingCommandId    
  {
    
    [ProtoEnum(Name = @"RESOURCE_BUILDING_REAP", Value = 401)]
    RESOURCE_BUILDING_REAP = 401,
    
    [ProtoEnum(Name = @"RESOURCE_BUILDING_SPEED_UP", Value = 402)]
    RESOURCE_BUILDING_SPEED_UP = 402
  }
}
