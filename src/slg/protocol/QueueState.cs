/*
 * Protobuf enum for queue state with one member, idle, numbered zero.
 */
namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name = @"QueueState")]
    public enum QueueState
    {
        [global::ProtoBuf.ProtoEnum(Name = @"QUEUE_STATE_IDLE", Value = 0)]
        QUEUE_STATE_IDLE = 0
    }
}
