/*
 * Identifies the map push messages, 50701 to 50708, as protobuf-net enum values. They sit 50000
 * above the MapCommandId block, which starts at 701.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MapPushId")]
    public enum MapPushId
    {
            
        /// <summary>
        /// The grid list (50701) and grid remove (50702) pushes are separate, so grid updates and
        /// grid removals arrive under different ids.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_GRID_LIST", Value = 50701)]
        MAP_PUSH_GRID_LIST = 50701,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_GRID_REMOVE", Value = 50702)]
        MAP_PUSH_GRID_REMOVE = 50702,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_MONSTER_PROGRESSES", Value = 50703)]
        MAP_PUSH_MONSTER_PROGRESSES = 50703,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_ALLIANCE_SNOBBERY", Value = 50704)]
        MAP_PUSH_ALLIANCE_SNOBBERY = 50704,
            
        /// <summary>
        /// Alliance build pushes are split the same way: 50705 for the build push and 50706 for the
        /// delete.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_ALLIANCE_BUILD_PUSH", Value = 50705)]
        MAP_PUSH_ALLIANCE_BUILD_PUSH = 50705,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_ALLIANCE_BUILD_DELETE", Value = 50706)]
        MAP_PUSH_ALLIANCE_BUILD_DELETE = 50706,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_SHOT_POINT_REMOVE", Value = 50707)]
        MAP_PUSH_SHOT_POINT_REMOVE = 50707,
            
        /// <summary>
        /// This is the highest value; 50709 and above have no member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PUSH_HAS_SINGED_SMALL_IMPERIAL", Value = 50708)]
        MAP_PUSH_HAS_SINGED_SMALL_IMPERIAL = 50708
    }

}

#pragma warning restore CS1591, CS0612
