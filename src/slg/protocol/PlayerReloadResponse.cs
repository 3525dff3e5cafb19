/*
 * Protobuf-net message with two required longs, systime and timeZoneOffset, carried under tags 1
 * and 2, the same two values the login response sends under tags 2 and 3.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerReloadResponse")]
    public class PlayerReloadResponse : global::ProtoBuf.IExtensible
    {
        public PlayerReloadResponse() { }

        private long _systime;
        /// <summary>
        /// Signed varint without zigzag: a negative value spans ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"systime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long systime
        {
            get { return _systime; }
            set { _systime = value; }
        }

        private long _timeZoneOffset;
        /// <summary>
        /// Required, so an offset of zero is still written as key 0x10 and byte 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"timeZoneOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timeZoneOffset
        {
            get { return _timeZoneOffset; }
            set { _timeZoneOffset = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
