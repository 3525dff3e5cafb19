/*
 * Protobuf-net message of two float coordinates, posX and posY, both required and both sent as
 * fixed four-byte values rather than varints.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Position")]
    public class Position : global::ProtoBuf.IExtensible
    {
        public Position() { }

        private float _posX;
        /// <summary>
        /// FixedSize gives wire type 5: posX 1.0 becomes key 0D then bytes 00 00 80 3F.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; }
        }

        private float _posY;
        /// <summary>
        /// Key 0x15 for tag 2; each coordinate always costs five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
