/*
 * Tells local contests (1) from global ones (2) as protobuf-net enum values; the enum's default,
 * 0, matches neither.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ContestType")]
    public enum ContestType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"LOCAL", Value = 1)]
        LOCAL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"GLOBAL", Value = 2)]
        GLOBAL = 2
    }

}

#pragma warning restore CS1591, CS0612
