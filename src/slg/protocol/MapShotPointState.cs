/*
 * Marks a shot point as spotted (1) or crater (2) as protobuf-net enum values; 0, the enum's
 * default, is neither.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MapShotPointState")]
    public enum MapShotPointState
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_STATE_SPOTTED", Value = 1)]
        MAP_GRID_STATE_SPOTTED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_STATE_CRATER", Value = 2)]
        MAP_GRID_STATE_CRATER = 2
    }

}

#pragma warning restore CS1591, CS0612
