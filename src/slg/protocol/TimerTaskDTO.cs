/*
 * Protobuf-net message for one timer task: a required long id, an optional TimerTaskTargetDTO,
 * three required ints (startTs, endTs and totalTime) and an optional helpName string.
 * TimerTaskListPush carries a list of these. Required ints are written even when zero, so tags 3
 * to 5 are always present in a message this class wrote.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskDTO")]
    public class TimerTaskDTO : global::ProtoBuf.IExtensible
    {
        public TimerTaskDTO() { }

        private long _id;
        /// <summary>
        /// Long varint under tag 1; because it is required, 0 is still encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private TimerTaskTargetDTO _target;
        /// <summary>
        /// Nested target: null is skipped on write and comes back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TimerTaskTargetDTO target
        {
            get { return _target; }
            set { _target = value; }
        }

        private int _startTs;
        /// <summary>
        /// Tags 3 to 5 are independent on the wire; nothing here checks that endTs follows startTs
        /// or that totalTime matches their difference.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startTs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTs
        {
            get { return _startTs; }
            set { _startTs = value; }
        }

        private int _endTs;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"endTs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTs
        {
            get { return _endTs; }
            set { _endTs = value; }
        }

        private int _totalTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"totalTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int totalTime
        {
            get { return _totalTime; }
            set { _totalTime = value; }
        }

        private string _helpName;
        /// <summary>
        /// Optional string under tag 6; only null is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"helpName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string helpName
        {
            get { return _helpName; }
            set { _helpName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
