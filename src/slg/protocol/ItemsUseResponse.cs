/*
 * Answers an item use with the item entry at tag 1 and a repeated list of ItemDTO at tag 2,
 * serialized by protobuf-net.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemsUseResponse")]
    public class ItemsUseResponse : global::ProtoBuf.IExtensible
    {
        public ItemsUseResponse() { }

        private ItemDTO _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ItemDTO item
        {
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// A getter-only list created with the object. It stays empty, never null, when no entries
        /// are read, and deserializing into a reused instance adds to the existing entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemDTO> _boxItems = new global::System.Collections.Generic.List<ItemDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"boxItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemDTO> boxItems
        {
            get { return _boxItems; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
