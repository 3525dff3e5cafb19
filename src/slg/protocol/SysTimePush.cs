/*
 * Protobuf-net message carrying one required long, currTime, under tag 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SysTimePush")]
    public class SysTimePush : global::ProtoBuf.IExtensible
    {
        public SysTimePush() { }

        private long _currTime;
        /// <summary>
        /// Because the field is required, a value of 0 is still written; it is encoded as a varint,
        /// so a negative value costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"currTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currTime
        {
            get { return _currTime; }
            set { _currTime = value; }
        }

        /// <summary>
        /// Keeps unknown fields for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
