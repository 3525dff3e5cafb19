/*
 * Protobuf-net message carrying one int, image, as field 1; the extension object keeps any fields
 * this type does not declare.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerImageChangePush")]
    public class PlayerImageChangePush : global::ProtoBuf.IExtensible
    {
        public PlayerImageChangePush() { }

        private int _image;
        /// <summary>
        /// Required, so zero is still written: image 3 goes out as key 0x08 then byte 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"image", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int image
        {
            get { return _image; }
            set { _image = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the stored extension, creating it first only when createIfMissing is true, so a
        /// message without unknown fields keeps extensionObject null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
