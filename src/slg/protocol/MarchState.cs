/*
 * Names the six states a march can be in (waiting, forward, standby, backward, battle and
 * following) as protobuf-net enum values 0 to 5.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MarchState")]
    public enum MarchState
    {
            
        /// <summary>
        /// Waiting holds 0, so default(MarchState) reads as MARCH_STATE_WAIT, not as an unnamed
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_WAIT", Value = 0)]
        MARCH_STATE_WAIT = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_FORWARD", Value = 1)]
        MARCH_STATE_FORWARD = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_STANDBY", Value = 2)]
        MARCH_STATE_STANDBY = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_BACKWARD", Value = 3)]
        MARCH_STATE_BACKWARD = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_BATTLE", Value = 4)]
        MARCH_STATE_BATTLE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_STATE_FOLLOWING", Value = 5)]
        MARCH_STATE_FOLLOWING = 5
    }

}

#pragma warning restore CS1591, CS0612
