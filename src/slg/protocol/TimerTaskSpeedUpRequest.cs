/*
 * Protobuf-net request that names a timer task by a required long id, with an optional
 * TimerTaskSpeedUpType at tag 2 and an optional ItemDTO at tag 3. Unknown fields are kept in the
 * extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TimerTaskSpeedUpRequest")]
    public class TimerTaskSpeedUpRequest : global::ProtoBuf.IExtensible
    {
        public TimerTaskSpeedUpRequest() { }

        private long _timerTaskId;
        /// <summary>
        /// Required, so an id of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timerTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timerTaskId
        {
            get { return _timerTaskId; }
            set { _timerTaskId = value; }
        }

        private TimerTaskSpeedUpType _type;
        /// <summary>
        /// Enum sent as its underlying integer; it is not marked required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TimerTaskSpeedUpType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private ItemDTO _item;
        /// <summary>
        /// A null item is not written, and nothing in this class ties item to the chosen type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ItemDTO item
        {
            get { return _item; }
            set { _item = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
