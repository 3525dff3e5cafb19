/*
 * Identifies the march push messages in the 506xx range, 50000 above the MarchCommandId block, as
 * protobuf-net enum values.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MarchPushId")]
    public enum MarchPushId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_INFO_LIST_PUSH", Value = 50601)]
        MARCH_INFO_LIST_PUSH = 50601,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_RESULT_PUSH", Value = 50602)]
        MARCH_RESULT_PUSH = 50602,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_TIMER_PUSH", Value = 50603)]
        MARCH_TIMER_PUSH = 50603,
            
        /// <summary>
        /// The numbering jumps here. No member holds 50604 to 50606; the list goes on with 50607,
        /// then 50610 to 50613, then 50620.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_REMOVE_PUSH", Value = 50607)]
        MARCH_REMOVE_PUSH = 50607,
            
        /// <summary>
        /// MILITARY_LIST and MILITARY_DELETE (50610, 50611) pair a list push with a delete push;
        /// the gather pair (50612, 50613) adds and removes an army.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MILITARY_LIST", Value = 50610)]
        MILITARY_LIST = 50610,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MILITARY_DELETE", Value = 50611)]
        MILITARY_DELETE = 50611,
            
        [global::ProtoBuf.ProtoEnum(Name = @"GATHER_ADD_ARMY", Value = 50612)]
        GATHER_ADD_ARMY = 50612,
            
        [global::ProtoBuf.ProtoEnum(Name = @"GATHER_REMOVE_ARMY", Value = 50613)]
        GATHER_REMOVE_ARMY = 50613,
            
        /// <summary>
        /// This is the last value. An int that falls in any of the gaps still casts to MarchPushId
        /// without error, but it matches no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_EVENT_PUSH", Value = 50620)]
        MARCH_EVENT_PUSH = 50620
    }

}

#pragma warning restore CS1591, CS0612
