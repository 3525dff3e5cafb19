/*
 * Declares three small protobuf-net status enums: ServerState, ReconnectState and
 * SmallImperialCityStatus. Each is numbered from 1 with no gaps and no zero member.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"ServerState")]
  public enum ServerState    
  {
    
    [ProtoEnum(Name = @"NORMAL", Value = 1)]
    NORMAL = 1,
    
    [ProtoEnum(Name = @"FULL", Value = 2)]
    FULL = 2,
    
    [ProtoEnum(Name = @"MAINTAIN", Value = 3)]
    MAINTAIN = 3
  }
  
  [ProtoContract(Name = @"ReconnectState")]
  public enum ReconnectState    
  {
    
    [ProtoEnum(Name = @"CONTINUE", Value = 1)]
    CONTINUE = 1,
    
    [ProtoEnum(Name = @"RELOAD", Value = 2)]
    RELOAD = 2,
    
    [ProtoEnum(Name = @"RELOGIN", Value = 3)]
    RELOGIN = 3
  }
  
  /// <summary>
  /// Statuses run from 1 to 4 in declaration order; the values alone don't define which changes
  /// between them are allowed.
  /// </summary>
  [ProtoContract(Name = @"SmallImperialCityStatus")]
  public enum SmallImperialCityStatus    
  {
    
    [ProtoEnum(Name = @"SMIM_CLOSED", Value = 1)]
    SMIM_CLOSED = 1,
    
    [ProtoEnum(Name = @"SMIM_SIGNED_UP", Value = 2)]
    SMIM_SIGNED_UP = 2,
    
    [ProtoEnum(Name = @"SMIM_FIGHT", Value = 3)]
    SMIM_FIGHT = 3,
    
    [ProtoEnum(Name = @"SMIM_PROFIT", Value = 4)]
    SMIM_PROFIT = 4
  }
}
