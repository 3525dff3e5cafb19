/*
 * Protobuf-net message that carries a repeated list of PropertyDTO entries as field 1, each
 * written as its own length-prefixed record.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerPropertyChangePush")]
    public class PlayerPropertyChangePush : global::ProtoBuf.IExtensible
    {
        public PlayerPropertyChangePush() { }

        /// <summary>
        /// Readonly and created up front, so the getter never returns null; deserializing appends
        /// into this list rather than replacing it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PropertyDTO> _properties = new global::System.Collections.Generic.List<PropertyDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PropertyDTO> properties
        {
            get { return _properties; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
