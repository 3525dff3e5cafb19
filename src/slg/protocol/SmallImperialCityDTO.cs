/*
 * Protobuf-net message describing one city entry: its wonderId, a status, the list of marches
 * (TroopDTO) on it and several int fields, all keyed by tag number. Fields marked IsRequired are
 * written even when they hold zero. Tag numbers, not property names, identify fields on the wire,
 * so renumbering breaks compatibility with whatever reads these bytes.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmallImperialCityDTO")]
    public class SmallImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public SmallImperialCityDTO() { }

        private long _wonderId;
        /// <summary>
        /// Required long, so a wonderId of 0 is still written under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"wonderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long wonderId
        {
            get { return _wonderId; }
            set { _wonderId = value; }
        }

        private SmallImperialCityStatus _status;
        /// <summary>
        /// Enum field encoded as its integer value; it is not marked required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SmallImperialCityStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Getter-only list: deserialization appends TroopDTO items to this existing instance
        /// instead of replacing it, so reading into a non-empty object keeps the old entries. Each
        /// element is written under tag 3, not packed.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TroopDTO> _marchList = new global::System.Collections.Generic.List<TroopDTO>();
        [global::ProtoBuf.ProtoMember(3, Name = @"marchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TroopDTO> marchList
        {
            get { return _marchList; }
        }

        private int _activityStartTime;
        /// <summary>
        /// Tags 4 to 8 are required ints encoded as varints, so a negative value takes ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"activityStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activityStartTime
        {
            get { return _activityStartTime; }
            set { _activityStartTime = value; }
        }

        private int _volumeNow;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"volumeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int volumeNow
        {
            get { return _volumeNow; }
            set { _volumeNow = value; }
        }

        private int _volumelimit;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"volumelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int volumelimit
        {
            get { return _volumelimit; }
            set { _volumelimit = value; }
        }

        private int _startTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private int _endTime;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// Holds fields with unknown tags so they survive re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
