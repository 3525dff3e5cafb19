/*
 * Protobuf-net message pairing an int type with a long value, both required;
 * PlayerPropertyChangePush carries it as list entries and ResourceBuildingReapResponse as a single
 * nested record.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PropertyDTO")]
    public class PropertyDTO : global::ProtoBuf.IExtensible
    {
        public PropertyDTO() { }

        private int _type;
        /// <summary>
        /// Tag 1, key 0x08; written even when the type is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _value;
        /// <summary>
        /// The property is named value, so its setter assigns from the implicit setter parameter
        /// value, not from the property itself.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
