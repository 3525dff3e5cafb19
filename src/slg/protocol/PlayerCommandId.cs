/*
 * Numbers the player commands from 100 to 141 as protobuf-net enum values. They cover login and
 * reconnect, heartbeat and reload, profile settings such as talent, image, icon and name, guide
 * and chapter steps, player and server queries, and reward, exchange and strength actions. The
 * block starts just after ERROR_COMMAND_ID (99) and ends below the 6xx march block. Two gaps break
 * it, 114 to 118 and 122 to 129; any int in them casts to PlayerCommandId without error but equals
 * no member.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"PlayerCommandId")]
    public enum PlayerCommandId
    {
            
        /// <summary>
        /// USER_ACCOUNT_LOGIN (100), PLAYER_LOGIN (101) and PLATFORM_LOGIN (119) are three distinct
        /// login ids, so each kind of login travels under its own number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"USER_ACCOUNT_LOGIN", Value = 100)]
        USER_ACCOUNT_LOGIN = 100,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_LOGIN", Value = 101)]
        PLAYER_LOGIN = 101,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_RECONNECT", Value = 102)]
        PLAYER_RECONNECT = 102,
            
        /// <summary>
        /// PLAYRE_HEARTBEAT and PLAYRE_RELOAD use this spelling in both the member and the proto
        /// name, so code and schema refer to them exactly as written.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYRE_HEARTBEAT", Value = 103)]
        PLAYRE_HEARTBEAT = 103,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYRE_RELOAD", Value = 104)]
        PLAYRE_RELOAD = 104,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_TALENT_SET", Value = 105)]
        PLAYER_TALENT_SET = 105,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_IMAGE_SET", Value = 106)]
        PLAYER_IMAGE_SET = 106,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_QUERY_PLAYER", Value = 107)]
        PLAYER_QUERY_PLAYER = 107,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_ICON_SET", Value = 108)]
        PLAYER_ICON_SET = 108,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_CHANGE_NAME", Value = 109)]
        PLAYER_CHANGE_NAME = 109,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_SET_GUIDE", Value = 110)]
        PLAYER_SET_GUIDE = 110,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_JUMP_GUIDE", Value = 111)]
        PLAYER_JUMP_GUIDE = 111,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_CHAPTER_UP", Value = 112)]
        PLAYER_CHAPTER_UP = 112,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_FIND_POSITION", Value = 113)]
        PLAYER_FIND_POSITION = 113,
            
        /// <summary>
        /// PLATFORM_LOGIN (119), SET_USER_INFO (120) and PLAYER_UPLOAD_ICON (121) come after the
        /// first gap, which runs from 114 to 118.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLATFORM_LOGIN", Value = 119)]
        PLATFORM_LOGIN = 119,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SET_USER_INFO", Value = 120)]
        SET_USER_INFO = 120,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_UPLOAD_ICON", Value = 121)]
        PLAYER_UPLOAD_ICON = 121,
            
        /// <summary>
        /// From 130 the ids start again after the second gap and run without holes to 141.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_AGE_LIKE_AWARD", Value = 130)]
        PLAYER_AGE_LIKE_AWARD = 130,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_ENTER_GAME_DELAY", Value = 131)]
        PLAYER_ENTER_GAME_DELAY = 131,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_QUERY_SERVER", Value = 132)]
        PLAYER_QUERY_SERVER = 132,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_RECEIVE_BANK_INTEREST", Value = 133)]
        PLAYER_RECEIVE_BANK_INTEREST = 133,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_QUERY_SIMPLE_PLAYER", Value = 134)]
        PLAYER_QUERY_SIMPLE_PLAYER = 134,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_CHAPTER_REWARD", Value = 135)]
        PLAYER_CHAPTER_REWARD = 135,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_AGE_UP", Value = 136)]
        PLAYER_AGE_UP = 136,
            
        /// <summary>
        /// Exchanging strength (137) and setting the strength start time (139) are separate
        /// commands, with the VIP chest (138) between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_EXCHANGE_STRENGTH", Value = 137)]
        PLAYER_EXCHANGE_STRENGTH = 137,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_TAKE_VIP_CHEST", Value = 138)]
        PLAYER_TAKE_VIP_CHEST = 138,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_STRENGTH_START_TIME", Value = 139)]
        PLAYER_STRENGTH_START_TIME = 139,
            
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_INFO", Value = 140)]
        PLAYER_INFO = 140,
            
        /// <summary>
        /// PLAYER_TAKE_LEVEL_REWARD (141) is the highest value. A new command should take 142 or a
        /// number in a gap, because a value that is already used would make two members compare
        /// equal.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PLAYER_TAKE_LEVEL_REWARD", Value = 141)]
        PLAYER_TAKE_LEVEL_REWARD = 141
    }

}

#pragma warning restore CS1591, CS0612
