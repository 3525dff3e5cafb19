/*
 * Protobuf-net record for one server: a required serverId plus optional state, kingName,
 * playerName and level. Only serverId is guaranteed on the wire; the optional fields drop out when
 * left at their defaults, so readers get zero or null for them. PlayerQueryServerResponse carries
 * these in its servers list.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ServerDTO")]
    public class ServerDTO : global::ProtoBuf.IExtensible
    {
        public ServerDTO() { }

        private int _serverId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }

        private ServerState _state;
        /// <summary>
        /// Optional enum with implicit default zero, so a zero state is not written and decodes as
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ServerState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private string _kingName;
        /// <summary>
        /// Strings go out as UTF-8 bytes after a length prefix; null is skipped, so an absent name
        /// decodes as null, not as an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string kingName
        {
            get { return _kingName; }
            set { _kingName = value; }
        }

        private string _playerName;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private int _level;
        /// <summary>
        /// Optional, so a level of zero is omitted and reads back as zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
