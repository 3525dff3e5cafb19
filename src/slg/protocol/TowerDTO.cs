/*
 * Protobuf-net message holding two required ints, bid and count, under tags 1 and 2; TowerPush
 * sends a list of these.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TowerDTO")]
    public class TowerDTO : global::ProtoBuf.IExtensible
    {
        public TowerDTO() { }

        private int _bid;
        /// <summary>
        /// Both fields are always written, even when 0, and a negative count would take ten bytes
        /// as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        /// <summary>
        /// Unknown fields are retained for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
