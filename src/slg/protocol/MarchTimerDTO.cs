/*
 * Holds two required longs, startTime in field 1 and endTime in field 2, and writes both on every
 * encode. The class only stores the values; any ordering between them or unit for them is up to
 * its users.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchTimerDTO")]
    public class MarchTimerDTO : global::ProtoBuf.IExtensible
    {
        public MarchTimerDTO() { }

        private long _startTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime;
        /// <summary>
        /// Both are plain varints: a value around 2^40 needs six bytes, since 41 bits fit in six
        /// 7-bit groups.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
