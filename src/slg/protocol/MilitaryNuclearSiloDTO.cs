/*
 * Declares no fields of its own, so an instance encodes to zero bytes; any fields met while
 * decoding go to the extension object rather than being dropped.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MilitaryNuclearSiloDTO")]
    public class MilitaryNuclearSiloDTO : global::ProtoBuf.IExtensible
    {
        public MilitaryNuclearSiloDTO() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
