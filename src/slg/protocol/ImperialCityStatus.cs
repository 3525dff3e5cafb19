/*
 * Names four imperial city statuses, not opened 1, battling 2, appointing 3 and enjoying 4, as
 * protobuf-net enum values.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ImperialCityStatus")]
    public enum ImperialCityStatus
    {
            
        /// <summary>
        /// No member holds 0, so default(ImperialCityStatus) is not NOT_OPENED; only the value 1
        /// means not opened.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NOT_OPENED", Value = 1)]
        NOT_OPENED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BATTLING", Value = 2)]
        BATTLING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"APPOINTING", Value = 3)]
        APPOINTING = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ENJOYING", Value = 4)]
        ENJOYING = 4
    }

}

#pragma warning restore CS1591, CS0612
