/*
 * Numbers the three item commands, use, combine and one-key use, from 801 to 803 as protobuf-net
 * enum values. ItemPushId's only push sits at 50801, 50000 above the first of them.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ITEMCommandId")]
    public enum ITEMCommandId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"ITEM_USE_ITEM", Value = 801)]
        ITEM_USE_ITEM = 801,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ITEM_COMBINED", Value = 802)]
        ITEM_COMBINED = 802,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ITEM_USE_ONE_KEY", Value = 803)]
        ITEM_USE_ONE_KEY = 803
    }

}

#pragma warning restore CS1591, CS0612
