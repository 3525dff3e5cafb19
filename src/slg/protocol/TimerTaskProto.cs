/*
 * Declares protobuf-net enums for timed tasks: push ids in the 503xx block, the target kinds a
 * task can apply to, the ways a task can be sped up, and command ids in the 3xx block.
 * TIMER_TASK_COMPLETE_PUSH 50302 and TIMER_TASK_COMPLETE 302 line up once 50000 is subtracted. The
 * other members don't pair by name in the same way, so the offset marks a numbering block rather
 * than a one-to-one mapping.
 */
using ProtoBuf;
namespace slg.protocol
{
  /// <summary>
  /// 50301 is skipped between the list push and the complete push.
  /// </summary>
  [ProtoContract(Name = @"TimerTaskPushId")]
  public enum TimerTaskPushId    
  {
    
    [ProtoEnum(Name = @"TIMER_TASK_LIST_PUSH", Value = 50300)]
    TIMER_TASK_LIST_PUSH = 50300,
    
    [ProtoEnum(Name = @"TIMER_TASK_COMPLETE_PUSH", Value = 50302)]
    TIMER_TASK_COMPLETE_PUSH = 50302,
    
    [ProtoEnum(Name = @"TIMER_TASK_ADJUST_PUSH", Value = 50303)]
    TIMER_TASK_ADJUST_PUSH = 50303,
    
    [ProtoEnum(Name = @"OFFLINE_TIME_DONE_LIST_PUSH", Value = 50304)]
    OFFLINE_TIME_DONE_LIST_PUSH = 50304
  }
  
  [ProtoContract(Name = @"TimerTaskTargetType")]
  public enum TimerTaskTargetType    
  {
    
    [ProtoEnum(Name = @"TIMER_TARGET_BUILDING", Value = 1)]
    TIMER_TARGET_BUILDING = 1,
    
    [ProtoEnum(Name = @"TIMER_TARGET_TECH", Value = 2)]
    TIMER_TARGET_TECH = 2,
    
    [ProtoEnum(Name = @"TIMER_TARGET_TRAIN", Value = 3)]
    TIMER_TARGET_TRAIN = 3,
    
    [ProtoEnum(Name = @"TIMER_SKILL_UPGRADE", Value = 4)]
    TIMER_SKILL_UPGRADE = 4
  }
  
  [ProtoContract(Name = @"TimerTaskSpeedUpType")]
  public enum TimerTaskSpeedUpType    
  {
    
    [ProtoEnum(Name = @"FREE", Value = 1)]
    FREE = 1,
    
    [ProtoEnum(Name = @"USE_DIAMOND", Value = 2)]
    USE_DIAMOND = 2,
    
    [ProtoEnum(Name = @"USE_ITEM", Value = 3)]
    USE_ITEM = 3
  }
  
  [ProtoContract(Name = @"TimerTaskCommandId")]
  public enum TimerTaskCommandId    
  {
    
    [ProtoEnum(Name = @"TIMER_TASK_SPEED_UP", Value = 301)]
    TIMER_TASK_SPEED_UP = 301,
    
    [ProtoEnum(Name = @"TIMER_TASK_COMPLETE", Value = 302)]
    TIMER_TASK_COMPLETE = 302,
    
    [ProtoEnum(Name = @"TIMER_TASK_CANCEL", Value = 303)]
    TIMER_TASK_CANCEL = 303
  }
}
