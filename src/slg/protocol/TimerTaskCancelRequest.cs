/*
 * Protobuf-net message carrying one required long timerTaskId under tag 1; TimerTaskCancelResponse
 * uses the same tag for its timerTaskId.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskCancelRequest")]
    public class TimerTaskCancelRequest : global::ProtoBuf.IExtensible
    {
        public TimerTaskCancelRequest() { }

        private long _timerTaskId;
        /// <summary>
        /// Required, so an id of 0 is written instead of being omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timerTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timerTaskId
        {
            get { return _timerTaskId; }
            set { _timerTaskId = value; }
        }

        /// <summary>
        /// Carries unknown fields through re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
