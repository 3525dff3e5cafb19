/*
 * A protobuf-net message with no declared fields. It serializes to zero bytes, and any fields a
 * sender includes are kept only in the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchAidDTO")]
    public class MarchAidDTO : global::ProtoBuf.IExtensible
    {
        public MarchAidDTO() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
