/*
 * Protobuf-net message pairing a required long id with an optional AllianceSimpleDTO. The alliance
 * may be missing, while the id is always present in output from this class.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopPlayerDTO")]
    public class TroopPlayerDTO : global::ProtoBuf.IExtensible
    {
        public TroopPlayerDTO() { }

        private long _id;
        /// <summary>
        /// Required: an id of 0 is still encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private AllianceSimpleDTO _alliance;
        /// <summary>
        /// A null alliance is dropped on write and read back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"alliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO alliance
        {
            get { return _alliance; }
            set { _alliance = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
