/*
 * Numbers the map and alliance-map commands from 701 to 723 with no gaps, as protobuf-net enum
 * values. The block mixes plain map actions (query, exit, enter, migrate, grid search, favorites,
 * NPC purchase, mini map), alliance building, snobbery and resource-type commands, and small
 * imperial commands. The map pushes in MapPushId sit 50000 above it, starting at 50701. Each
 * ProtoEnum Name repeats its member name, so the schema name and the C# name are the same.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"MapCommandId")]
    public enum MapCommandId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_QUERY", Value = 701)]
        MAP_QUERY = 701,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_EXIT", Value = 702)]
        MAP_EXIT = 702,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_ENTER", Value = 703)]
        MAP_ENTER = 703,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_PLAYER_MIGRATE", Value = 704)]
        MAP_PLAYER_MIGRATE = 704,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_GRID_SEARCH", Value = 705)]
        MAP_GRID_SEARCH = 705,
            
        /// <summary>
        /// The favorites ids sit side by side: list 706, add 707 and remove 708.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_FAVORITE_LIST", Value = 706)]
        MAP_FAVORITE_LIST = 706,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_ADD_FAVORITE", Value = 707)]
        MAP_ADD_FAVORITE = 707,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_REMOVE_FAVORITE", Value = 708)]
        MAP_REMOVE_FAVORITE = 708,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_BUY_NPC", Value = 709)]
        MAP_BUY_NPC = 709,
            
        /// <summary>
        /// From 710 the ids turn to alliance commands; this stretch runs to 720, with snobbery and
        /// resource-type ids placed among the build ids.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_PUT", Value = 710)]
        ALLIANCE_BUILD_PUT = 710,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_REMOVE", Value = 711)]
        ALLIANCE_BUILD_REMOVE = 711,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_INFO", Value = 712)]
        ALLIANCE_BUILD_INFO = 712,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_ARMY_SENDBACK", Value = 713)]
        ALLIANCE_BUILD_ARMY_SENDBACK = 713,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_LIST", Value = 714)]
        ALLIANCE_BUILD_LIST = 714,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_SNOBBERY_INFO", Value = 715)]
        ALLIANCE_SNOBBERY_INFO = 715,
        
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_BUILD_UP", Value = 716)]
        ALLIANCE_BUILD_UP = 716,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_SNOBBERY_ENEMYLIST", Value = 717)]
        ALLIANCE_SNOBBERY_ENEMYLIST = 717,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MAP_MINI_MAP", Value = 718)]
        MAP_MINI_MAP = 718,
            
        /// <summary>
        /// Setting the alliance resource type (719) and ALLIANCE_RESOURCE_TYPE (720) use separate
        /// ids, so a set and the plain resource-type command travel under different numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SET_ALLIANCE_RESOURCE_TYPE", Value = 719)]
        SET_ALLIANCE_RESOURCE_TYPE = 719,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_RESOURCE_TYPE", Value = 720)]
        ALLIANCE_RESOURCE_TYPE = 720,

        /// <summary>
        /// The last three ids, 721 to 723, cover small imperial fight info, fight signing and small
        /// imperial info. Every number from 701 to 723 is taken, so a new member needs 724 or
        /// higher; reusing a number would make two members equal.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SMALL_IMPERIAL_FIGHT_INFO", Value = 721)]
        SMALL_IMPERIAL_FIGHT_INFO = 721,

        [global::ProtoBuf.ProtoEnum(Name = @"SMALL_IMPERIAL_FIGHT_SIGNED", Value = 722)]
        SMALL_IMPERIAL_FIGHT_SIGNED = 722,

        [global::ProtoBuf.ProtoEnum(Name = @"SMALL_IMPERIAL_INFO", Value = 723)]
        SMALL_IMPERIAL_INFO = 723
    }

}

#pragma warning restore CS1591, CS0612
