/*
 * Lists the addition types ATK, HP, DEFENSE and NUM with wire values 1 to 4. No member has the
 * value 0, which is the default of an unset enum.
 */
namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name = @"AdditionType")]
    public enum AdditionType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ATK", Value = 1)]
        ATK = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"HP", Value = 2)]
        HP = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"DEFENSE", Value = 3)]
        DEFENSE = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"NUM", Value = 4)]
        NUM = 4
    }
}
