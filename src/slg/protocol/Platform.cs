/*
 * Holds the single platform value, IN_GAME at 1, as a protobuf-net enum; default(Platform) is 0,
 * which is unnamed.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"Platform")]
    public enum Platform
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"IN_GAME", Value = 1)]
        IN_GAME = 1
    }

}

#pragma warning restore CS1591, CS0612
