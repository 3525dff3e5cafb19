/*
 * Protobuf-net message of two required ints, startServerId under tag 1 and count under tag 2, each
 * written as a varint even when zero; undeclared fields are held in the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerQueryServerRequest")]
    public class PlayerQueryServerRequest : global::ProtoBuf.IExtensible
    {
        public PlayerQueryServerRequest() { }

        private int _startServerId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"startServerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startServerId
        {
            get { return _startServerId; }
            set { _startServerId = value; }
        }

        private int _count;
        /// <summary>
        /// No range is enforced on count here; a negative value is still encoded, taking ten bytes
        /// as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
