/*
 * Tells march events apart by direction, forward arrival (1) or backward arrival (2), as
 * protobuf-net enum values; nothing holds 0.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MarchEventType")]
    public enum MarchEventType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"FORWARD_ARRIVED", Value = 1)]
        FORWARD_ARRIVED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BACKWARD_ARRIVED", Value = 2)]
        BACKWARD_ARRIVED = 2
    }

}

#pragma warning restore CS1591, CS0612
