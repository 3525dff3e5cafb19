/*
 * Protobuf-net response carrying the required long timerTaskId and an optional TimerTaskTargetDTO,
 * under the same tags 1 and 2 as the cancel response and the completion push.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskSpeedUpResponse")]
    public class TimerTaskSpeedUpResponse : global::ProtoBuf.IExtensible
    {
        public TimerTaskSpeedUpResponse() { }

        private long _timerTaskId;
        /// <summary>
        /// Written as a varint long even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timerTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timerTaskId
        {
            get { return _timerTaskId; }
            set { _timerTaskId = value; }
        }

        private TimerTaskTargetDTO _target;
        /// <summary>
        /// Nested message omitted when null, so callers should expect null after decoding a message
        /// that lacked it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TimerTaskTargetDTO target
        {
            get { return _target; }
            set { _target = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
