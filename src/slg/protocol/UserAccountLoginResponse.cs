/*
 * Protobuf-net response with one required ulong, playerId, under tag 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserAccountLoginResponse")]
    public class UserAccountLoginResponse : global::ProtoBuf.IExtensible
    {
        public UserAccountLoginResponse() { }

        private ulong _playerId;
        /// <summary>
        /// The unsigned 64-bit id is written as a varint, so values at or above 2^63 use all ten
        /// varint bytes; 0 is still sent because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
