/*
 * Numbers the expedition commands from 2901 to 2906 as protobuf-net enum values; the expedition
 * pushes in ExpeditionPushId start 50000 higher, at 52901.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ExpeditionCommandId")]
    public enum ExpeditionCommandId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_SWEEP_START", Value = 2901)]
        EXPEDITION_SWEEP_START = 2901,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_FIGHT_START", Value = 2902)]
        EXPEDITION_FIGHT_START = 2902,
            
        /// <summary>
        /// No member holds 2903, so casting 2903 to ExpeditionCommandId gives a value that equals
        /// none of these members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_STRATEGY", Value = 2904)]
        EXPEDITION_STRATEGY = 2904,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_SHOP_BUY", Value = 2905)]
        EXPEDITION_SHOP_BUY = 2905,
            
        [global::ProtoBuf.ProtoEnum(Name = @"EXPEDITION_REFRESH_DAY_SHOP", Value = 2906)]
        EXPEDITION_REFRESH_DAY_SHOP = 2906
    }

}

#pragma warning restore CS1591, CS0612
