/*
 * Sends a required int id in field 1 and a required float delay in field 2; both are written on
 * every encode.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerEnterGameDelayRequest")]
    public class PlayerEnterGameDelayRequest : global::ProtoBuf.IExtensible
    {
        public PlayerEnterGameDelayRequest() { }

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private float _delay;
        /// <summary>
        /// FixedSize stores the float as four little-endian bytes rather than a varint, so every
        /// value, 0 or 1.5 alike, costs four bytes plus its tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"delay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
