/*
 * Names the four states a building can report, from idle at 0 to removing at 3, as protobuf-net
 * enum values.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"BuildingState")]
    public enum BuildingState
    {
            
        /// <summary>
        /// Idle holds 0, so default(BuildingState) reads as BUILDING_STATE_IDLE rather than as an
        /// unnamed number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_STATE_IDLE", Value = 0)]
        BUILDING_STATE_IDLE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_STATE_BUILDING", Value = 1)]
        BUILDING_STATE_BUILDING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_STATE_UPGRADING", Value = 2)]
        BUILDING_STATE_UPGRADING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_STATE_REMOVING", Value = 3)]
        BUILDING_STATE_REMOVING = 3
    }

}

#pragma warning restore CS1591, CS0612
