/*
 * Pushes a batch of ItemDTO entries plus a required isLogin flag through protobuf-net.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemChangePush")]
    public class ItemChangePush : global::ProtoBuf.IExtensible
    {
        public ItemChangePush() { }

        /// <summary>
        /// Readers get an empty list, never null, when the bytes carry no items, because the list
        /// is created along with the object.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemDTO> _items = new global::System.Collections.Generic.List<ItemDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemDTO> items
        {
            get { return _items; }
        }

        private bool _isLogin;
        /// <summary>
        /// Required, so false is written too, and a reader always gets a stated value from a sender
        /// built on this type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isLogin
        {
            get { return _isLogin; }
            set { _isLogin = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
