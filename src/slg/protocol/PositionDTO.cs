/*
 * Protobuf-net message of two required int coordinates, x and y, sent as varints, unlike the float
 * Position message, which uses fixed-size floats.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PositionDTO")]
    public class PositionDTO : global::ProtoBuf.IExtensible
    {
        public PositionDTO() { }

        private int _x;
        /// <summary>
        /// Varint cost grows with size: x 5 takes one byte, x 200 takes two (C8 01), and any
        /// negative x takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        private int _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
