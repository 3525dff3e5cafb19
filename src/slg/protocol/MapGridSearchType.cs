/*
 * Picks what a map grid search looks for: a monster, one of five resource grids, or an activity
 * target. These are protobuf-net enum values 1 to 9.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MapGridSearchType")]
    public enum MapGridSearchType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_MONSTER", Value = 1)]
        MAP_MONSTER = 1,
            
        /// <summary>
        /// Values 2 to 6 are the five resource grids, gold through diamond, so a check for 2 to 6
        /// covers exactly those and nothing else.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GOLD_GRID", Value = 2)]
        MAP_GOLD_GRID = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_WOOD_GRID", Value = 3)]
        MAP_WOOD_GRID = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_STONE_GRID", Value = 4)]
        MAP_STONE_GRID = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_IRON_GRID", Value = 5)]
        MAP_IRON_GRID = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_DIAMOND_GRID", Value = 6)]
        MAP_DIAMOND_GRID = 6,
            
        /// <summary>
        /// Values 7 to 9 are the activity targets: one activity-1 monster and two activity-2
        /// bosses.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_ACTIVITY1_MONSTER", Value = 7)]
        MAP_ACTIVITY1_MONSTER = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_ACTIVITY2_BOSS1", Value = 8)]
        MAP_ACTIVITY2_BOSS1 = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_ACTIVITY2_BOSS2", Value = 9)]
        MAP_ACTIVITY2_BOSS2 = 9
    }

}

#pragma warning restore CS1591, CS0612
