/*
 * Lists the three dial kinds as protobuf-net enum values in the order bronze 1, silver 2, gold 3;
 * the enum's default, 0, names none of them.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"DialType")]
    public enum DialType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BRONZE_DIAL", Value = 1)]
        BRONZE_DIAL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SILVER_DIAL", Value = 2)]
        SILVER_DIAL = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"GOLD_DIAL", Value = 3)]
        GOLD_DIAL = 3
    }

}

#pragma warning restore CS1591, CS0612
