/*
 * A single-field protobuf-net message carrying one required long id, which is written as field 1
 * even when it is 0. Any unknown fields from the sender are kept in the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapShotPointRemovePush")]
    public class MapShotPointRemovePush : global::ProtoBuf.IExtensible
    {
        public MapShotPointRemovePush() { }

        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
