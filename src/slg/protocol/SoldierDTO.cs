/*
 * Protobuf-net message with no declared fields. Any fields it receives land in the extension
 * object, so encoding it again reproduces them.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SoldierDTO")]
    public class SoldierDTO : global::ProtoBuf.IExtensible
    {
        public SoldierDTO() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
