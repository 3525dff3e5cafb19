/*
 * Pairs an item id with a count as a protobuf-net message, shared by the item change push and the
 * item use request and reply.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemDTO")]
    public class ItemDTO : global::ProtoBuf.IExtensible
    {
        public ItemDTO() { }

        private int _itemId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _count;
        /// <summary>
        /// Both fields are required varints, so a count of 0 still goes out, and a negative count
        /// takes ten bytes.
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
