/*
 * Serializes one march record with protobuf-net: a required id as field 1, an optional state as
 * field 2 and an optional nested MarchDetailDTO as field 3. Fields this class does not know are
 * kept in the extension store, so they survive when the object is encoded again.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchInfoDTO")]
    public class MarchInfoDTO : global::ProtoBuf.IExtensible
    {
        public MarchInfoDTO() { }

        private long _marchId;
        /// <summary>
        /// IsRequired puts the id on the wire even when it is 0. TwosComplement is a plain varint,
        /// not zigzag, so a negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        private MarchState _state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private MarchDetailDTO _detail;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarchDetailDTO detail
        {
            get { return _detail; }
            set { _detail = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
