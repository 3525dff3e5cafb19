/*
 * Protobuf-net request with one required int, areaId, under tag 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnlockAreaRequest")]
    public class UnlockAreaRequest : global::ProtoBuf.IExtensible
    {
        public UnlockAreaRequest() { }

        private int _areaId;
        /// <summary>
        /// Required, so an areaId of 0 is sent; a negative id would be encoded as a ten-byte
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int areaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        /// <summary>
        /// Unknown fields are kept for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
