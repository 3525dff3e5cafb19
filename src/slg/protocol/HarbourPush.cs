/*
 * Holds the two harbour push ids, the monster list at 52401 and boss info at 52402, as
 * protobuf-net enum values; no member holds 0.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"HarbourPush")]
    public enum HarbourPush
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MONSTER_LIST_PUSH", Value = 52401)]
        MONSTER_LIST_PUSH = 52401,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BOSS_INFO_PUSH", Value = 52402)]
        BOSS_INFO_PUSH = 52402
    }

}

#pragma warning restore CS1591, CS0612
