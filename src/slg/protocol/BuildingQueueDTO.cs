/*
 * Describes one queue entry with an optional BuildingQueueType and two required longs, timerTaskId
 * and endTime, as protobuf fields 1 to 3.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingQueueDTO")]
    public class BuildingQueueDTO : global::ProtoBuf.IExtensible
    {
        public BuildingQueueDTO() { }

        private BuildingQueueType _type;
        /// <summary>
        /// type is optional while the two longs are required, so only the longs are sure to be
        /// present on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BuildingQueueType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _timerTaskId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"timerTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timerTaskId
        {
            get { return _timerTaskId; }
            set { _timerTaskId = value; }
        }

        private long _endTime;
        /// <summary>
        /// Both longs are written even when 0, and a reader cannot tell such a 0 apart from one
        /// that was set on purpose.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
