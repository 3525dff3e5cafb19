/*
 * Protobuf-net message pairing a required unsigned playerId with an optional nested userInfo
 * message; serializers fill and read it through the attribute tags, and unknown fields land in the
 * extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerLoginRequest")]
    public class PlayerLoginRequest : global::ProtoBuf.IExtensible
    {
        public PlayerLoginRequest() { }

        private ulong _playerId;
        /// <summary>
        /// Required, so it is written even when zero; a ulong varint needs up to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private UserInfoDTO _userInfo;
        /// <summary>
        /// Left off the wire while null and read back as null when absent; when set it goes out
        /// length-prefixed under key 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UserInfoDTO userInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
