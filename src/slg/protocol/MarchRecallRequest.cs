/*
 * Carries one required march id as protobuf field 1, written as a plain varint even when it is 0.
 * The id is the whole request, and any unrecognised fields read in are held by the extension
 * store.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchRecallRequest")]
    public class MarchRecallRequest : global::ProtoBuf.IExtensible
    {
        public MarchRecallRequest() { }

        private long _marchId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
