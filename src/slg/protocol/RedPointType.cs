/*
 * Declares protobuf-net red point ids; the two values, 405 and 232, are declared out of numeric
 * order.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"RedPointType")]
  public enum RedPointType    
  {
    
    [ProtoEnum(Name = @"RED_POINT_ALLIANCE_APPLY", Value = 405)]
    RED_POINT_ALLIANCE_APPLY = 405,
    
    [ProtoEnum(Name = @"RED_POINT_IMPERIAL_CITY", Value = 232)]
    RED_POINT_IMPERIAL_CITY = 232
  }
}
