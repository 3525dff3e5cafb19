/*
 * Numbers the march commands from 601 to 611 with no gaps, as protobuf-net enum values. The march
 * pushes in MarchPushId sit in the 506xx range.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MarchCommandId")]
    public enum MarchCommandId
    {
            
        /// <summary>
        /// Start, speed-up, recall and dismiss take 601 to 604; kick, assistance kick and the
        /// assistance list follow at 605 to 607.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_START", Value = 601)]
        MARCH_START = 601,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_SPEED_UP", Value = 602)]
        MARCH_SPEED_UP = 602,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_RECALL", Value = 603)]
        MARCH_RECALL = 603,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_DISMISS", Value = 604)]
        MARCH_DISMISS = 604,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_KICK", Value = 605)]
        MARCH_KICK = 605,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_ASSISTANCE_KICK", Value = 606)]
        MARCH_ASSISTANCE_KICK = 606,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_ASSISTANCE_LIST", Value = 607)]
        MARCH_ASSISTANCE_LIST = 607,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_MARCH_DETAIL", Value = 608)]
        MARCH_MARCH_DETAIL = 608,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_GATHER_FORMATION", Value = 609)]
        MARCH_GATHER_FORMATION = 609,
            
        /// <summary>
        /// IMPERIAL_CITY_INFO (610) and IMPERIAL_CITY_CLOSE (611) are in this march block, not in
        /// MapCommandId, so the imperial city command ids are kept in this file.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"IMPERIAL_CITY_INFO", Value = 610)]
        IMPERIAL_CITY_INFO = 610,
            
        [global::ProtoBuf.ProtoEnum(Name = @"IMPERIAL_CITY_CLOSE", Value = 611)]
        IMPERIAL_CITY_CLOSE = 611
    }

}

#pragma warning restore CS1591, CS0612
