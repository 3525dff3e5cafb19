/*
 * Wraps one optional ItemDTO as a protobuf-net request.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemsUseRequest")]
    public class ItemsUseRequest : global::ProtoBuf.IExtensible
    {
        public ItemsUseRequest() { }

        private ItemDTO _item;
        /// <summary>
        /// With a null default, an unset item is dropped from the output. A reader then gets null
        /// rather than an ItemDTO with zero fields, and must check before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ItemDTO item
        {
            get { return _item; }
            set { _item = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
