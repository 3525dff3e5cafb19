/*
 * Classifies a march by what it sets out to do, as protobuf-net enum values. The kinds are PVP,
 * PVE, resource, EVP, spy, mass, join, reinforce, market and transport.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MarchType")]
    public enum MarchType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_PVP", Value = 1)]
        MARCH_PVP = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_PVE", Value = 2)]
        MARCH_PVE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_RESOURCE", Value = 3)]
        MARCH_RESOURCE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_EVP", Value = 4)]
        MARCH_EVP = 4,
              
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_SPY", Value = 5)]
        MARCH_SPY = 5,
            
        /// <summary>
        /// Mass (6), join (7) and reinforce (8) are separate types, so each of these marches
        /// carries its own number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_MASS", Value = 6)]
        MARCH_MASS = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_JOIN", Value = 7)]
        MARCH_JOIN = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_REINFORCE", Value = 8)]
        MARCH_REINFORCE = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_MARKET", Value = 9)]
        MARCH_MARKET = 9,
            
        /// <summary>
        /// MARCH_TRANSPORT jumps to 14. No member holds 10 to 13, so a loop from 1 to the highest
        /// value would meet four unnamed numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MARCH_TRANSPORT", Value = 14)]
        MARCH_TRANSPORT = 14
    }

}

#pragma warning restore CS1591, CS0612
