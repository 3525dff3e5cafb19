/*
 * Protobuf-net message whose only field is a repeated list of TimerTaskDTO under tag 1, with each
 * element written as its own length-delimited entry.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskListPush")]
    public class TimerTaskListPush : global::ProtoBuf.IExtensible
    {
        public TimerTaskListPush() { }

        private readonly global::System.Collections.Generic.List<TimerTaskDTO> _timerTasks = new global::System.Collections.Generic.List<TimerTaskDTO>();
        /// <summary>
        /// Getter-only list: deserialization appends into it, so an empty push yields an empty
        /// list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"timerTasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TimerTaskDTO> timerTasks
        {
            get { return _timerTasks; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
