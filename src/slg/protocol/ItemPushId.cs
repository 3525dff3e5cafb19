/*
 * Holds the one item push id, an item change at 50801, which is 50000 above ITEM_USE_ITEM's 801.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ItemPushId")]
    public enum ItemPushId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"ITEM_CHANGE_PUSH", Value = 50801)]
        ITEM_CHANGE_PUSH = 50801
    }

}

#pragma warning restore CS1591, CS0612
