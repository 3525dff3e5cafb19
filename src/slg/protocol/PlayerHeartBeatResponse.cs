/*
 * Returns one required long, systime, in field 1 and nothing else. It is sent even when 0; as a
 * TwosComplement varint, a value near 2^40 needs six bytes and a negative one needs ten.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerHeartBeatResponse")]
    public class PlayerHeartBeatResponse : global::ProtoBuf.IExtensible
    {
        public PlayerHeartBeatResponse() { }

        private long _systime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"systime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long systime
        {
            get { return _systime; }
            set { _systime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
