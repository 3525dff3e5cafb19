/*
 * Wire enum of timer task kinds; BUILDING encodes as 1.
 */
namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name = @"TimerTaskType")]
    public enum TimerTaskType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING", Value = 1)]
        BUILDING = 1
    }
}
