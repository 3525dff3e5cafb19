/*
 * Classifies what occupies a map grid, as protobuf-net enum values 1 to 12 with no gaps. The kinds
 * run from resources, players, houses and alliance ground to obstacles, empty cells, the imperial
 * city, bosses, imperial resources, monsters, activity monsters and the small imperial city.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MapGridType")]
    public enum MapGridType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_RESOURCE", Value = 1)]
        MAP_GRID_TYPE_RESOURCE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_PLAYER", Value = 2)]
        MAP_GRID_TYPE_PLAYER = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_HOUSE", Value = 3)]
        MAP_GRID_TYPE_HOUSE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_ALLIANCE", Value = 4)]
        MAP_GRID_TYPE_ALLIANCE = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_OBSTACLE", Value = 5)]
        MAP_GRID_TYPE_OBSTACLE = 5,
            
        /// <summary>
        /// Empty is 6, not 0, so default(MapGridType) names no kind at all rather than an empty
        /// grid.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_EMPTY", Value = 6)]
        MAP_GRID_TYPE_EMPTY = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_IMPERIAL_CITY", Value = 7)]
        MAP_GRID_TYPE_IMPERIAL_CITY = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_BOSS", Value = 8)]
        MAP_GRID_TYPE_BOSS = 8,
            
        /// <summary>
        /// Imperial resource grids (9) are a kind of their own, apart from plain resource grids
        /// (1).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_IMPERIAL_RESOURCE", Value = 9)]
        MAP_GRID_TYPE_IMPERIAL_RESOURCE = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_MONSTER", Value = 10)]
        MAP_GRID_TYPE_MONSTER = 10,
            
        /// <summary>
        /// Monsters and activity monsters are 10 and 11 here, but MapGridSearchType gives its
        /// monster targets 1 and 7. A value therefore cannot be cast from one of these enums to the
        /// other and keep its meaning.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_TYPE_ACTIVITY_MONSTER", Value = 11)]
        MAP_GRID_TYPE_ACTIVITY_MONSTER = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_SMALL_IMPERIAL_CITY", Value = 12)]
        MAP_GRID_SMALL_IMPERIAL_CITY = 12
    }

}

#pragma warning restore CS1591, CS0612
