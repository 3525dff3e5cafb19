/*
 * An empty protobuf-net message with no declared fields, so it serializes to no bytes. Any fields
 * received are kept only in the extension store.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ExpeditionFightStartRequest")]
    public class ExpeditionFightStartRequest : global::ProtoBuf.IExtensible
    {
        public ExpeditionFightStartRequest() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
