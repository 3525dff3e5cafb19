/*
 * Defines a player profile and a small alliance record nested inside it, both as protobuf-net
 * messages. MapPlayerProfileDTO holds a required long playerId, optional nickName and icon
 * strings, required castleLevel and age ints, and an optional MapPlayerAllianceDTO.
 * MapPlayerAllianceDTO in turn holds a required long allianceId and an optional shortName. Strings
 * and the nested alliance stay null when they are not sent, so a profile received without an
 * alliance reads back with alliance set to null. Each class keeps its own extension object for
 * unknown fields.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapPlayerProfileDTO")]
    public class MapPlayerProfileDTO : global::ProtoBuf.IExtensible
    {
        public MapPlayerProfileDTO() { }

        /// <summary>
        /// This is a long sent as a twos-complement varint. It is required, so 0 is still sent.
        /// </summary>
        private long _playerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// A null string is skipped when writing. An empty string is written as a zero-length field
        /// and reads back as empty, not null. The same holds for icon and shortName.
        /// </summary>
        private string _nickName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }

        private string _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// castleLevel and age are required ints, so both are written even when they are 0.
        /// </summary>
        private int _castleLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"castleLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int castleLevel
        {
            get { return _castleLevel; }
            set { _castleLevel = value; }
        }

        private int _age;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int age
        {
            get { return _age; }
            set { _age = value; }
        }

        /// <summary>
        /// This is a nested message with its own field numbers. It is written length-prefixed as
        /// field 6, and it reads back null when it is not sent.
        /// </summary>
        private MapPlayerAllianceDTO _alliance;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"alliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapPlayerAllianceDTO alliance
        {
            get { return _alliance; }
            set { _alliance = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This class is used as MapPlayerProfileDTO.alliance. It is a separate contract, so its field
    /// numbers 1 and 2 do not clash with the profile's own fields 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapPlayerAllianceDTO")]
    public class MapPlayerAllianceDTO : global::ProtoBuf.IExtensible
    {
        public MapPlayerAllianceDTO() { }

        private long _allianceId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        private string _shortName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"shortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
