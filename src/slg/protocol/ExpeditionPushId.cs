/*
 * Identifies the four expedition push messages, 52901 to 52904, as protobuf-net enum values.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ExpeditionPushId")]
    public enum ExpeditionPushId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_INFO_PUSH", Value = 52901)]
        EXPEDITION_INFO_PUSH = 52901,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_SWEEP_COMPLETE_PUSH", Value = 52902)]
        EXPEDITION_SWEEP_COMPLETE_PUSH = 52902,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_WEEK_SHOP_PUSH", Value = 52903)]
        EXPEDITION_WEEK_SHOP_PUSH = 52903,
            
        /// <summary>
        /// EXPEDITION_DAY_SHOP_PUSH (52904) and EXPEDITION_REFRESH_DAY_SHOP (2906) share only a
        /// name part, because 2906 plus 50000 is 52906, not 52904.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_DAY_SHOP_PUSH", Value = 52904)]
        EXPEDITION_DAY_SHOP_PUSH = 52904
    }

}

#pragma warning restore CS1591, CS0612
