/*
 * Declares protobuf-net ids for towers: push 50901 and command 901, both in the 9xx block once
 * 50000 is removed.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"TowerPushId")]
  public enum TowerPushId    
  {
    
    [ProtoEnum(Name = @"TOWER_CHANGE_PUSH", Value = 50901)]
    TOWER_CHANGE_PUSH = 50901
  }
  
  [ProtoContract(Name = @"TowerCommandId")]
  public enum TowerCommandId    
  {
    
    [ProtoEnum(Name = @"MARCH_ADD_AMMUNITION", Value = 901)]
    MARCH_ADD_AMMUNITION = 901
  }
}
