/*
 * Protobuf-net message that identifies a timer task target by a TimerTaskTargetType and an int
 * targetId. It is nested inside the timer task messages at their tag 2.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskTargetDTO")]
    public class TimerTaskTargetDTO : global::ProtoBuf.IExtensible
    {
        public TimerTaskTargetDTO() { }

        private TimerTaskTargetType _type;
        /// <summary>
        /// Enum encoded as its integer value; it is not marked required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TimerTaskTargetType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _targetId;
        /// <summary>
        /// Required int, so a targetId of 0 is written rather than dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetId
        {
            get { return _targetId; }
            set { _targetId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
