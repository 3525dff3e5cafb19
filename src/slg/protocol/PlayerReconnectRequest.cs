/*
 * Protobuf-net message of three required fields, playerId, sessionId and lastPushId, each written
 * as a varint under tags 1 to 3; undeclared fields are kept in the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerReconnectRequest")]
    public class PlayerReconnectRequest : global::ProtoBuf.IExtensible
    {
        public PlayerReconnectRequest() { }

        private long _playerId;
        /// <summary>
        /// Signed here while the login request carries playerId as ulong; both are plain varints,
        /// so non-negative ids produce identical bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private ulong _sessionId;
        /// <summary>
        /// Same ulong varint encoding as the sessionId field in the login response.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        private int _lastPushId;
        /// <summary>
        /// Required, so a lastPushId of zero is still sent as bytes 18 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"lastPushId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastPushId
        {
            get { return _lastPushId; }
            set { _lastPushId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
