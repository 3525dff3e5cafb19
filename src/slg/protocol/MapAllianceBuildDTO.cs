/*
 * Describes an alliance building on the map as a protobuf-net message. It holds a long alliance
 * id, twelve int fields for type, levels, flag, station type, current volume and hp, and two
 * begin/end pairs, plus a repeated troop list. Every scalar is marked required and written even
 * when zero, so a full message always carries all thirteen keys. All tags stay at or below 15, so
 * each key fits in one byte.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapAllianceBuildDTO")]
    public class MapAllianceBuildDTO : global::ProtoBuf.IExtensible
    {
        public MapAllianceBuildDTO() { }

        private long _allianceId;
        /// <summary>
        /// The only 64-bit scalar here. A TwosComplement varint takes seven bits per byte, so an id
        /// of 2^40 needs six bytes and a negative id needs ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        private int _buildType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"buildType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildType
        {
            get { return _buildType; }
            set { _buildType = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _effectLevel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"effectLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectLevel
        {
            get { return _effectLevel; }
            set { _effectLevel = value; }
        }

        private int _flagId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"flagId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flagId
        {
            get { return _flagId; }
            set { _flagId = value; }
        }

        private int _stationType;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"stationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stationType
        {
            get { return _stationType; }
            set { _stationType = value; }
        }

        private int _volumeNow;
        /// <summary>
        /// volumeNow and hpNow are plain ints here, while MapBossGridDTO keeps its hp as a nullable
        /// long.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"volumeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int volumeNow
        {
            get { return _volumeNow; }
            set { _volumeNow = value; }
        }

        private int _hpNow;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"hpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hpNow
        {
            get { return _hpNow; }
            set { _hpNow = value; }
        }

        private int _beginTime;
        /// <summary>
        /// The begin and end values are 32-bit ints, so nothing above 2,147,483,647 fits, and a
        /// negative value is written in ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; }
        }

        private int _endTime;
        /// <summary>
        /// No ordering between beginTime and endTime is enforced here; whatever values are set are
        /// sent as given.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _siloState;
        /// <summary>
        /// siloState, siloStartTime and siloEndTime are required like the others, so they are sent
        /// even when they stay at zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"siloState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int siloState
        {
            get { return _siloState; }
            set { _siloState = value; }
        }

        private int _siloStartTime;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"siloStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int siloStartTime
        {
            get { return _siloStartTime; }
            set { _siloStartTime = value; }
        }

        private int _siloEndTime;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"siloEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int siloEndTime
        {
            get { return _siloEndTime; }
            set { _siloEndTime = value; }
        }

        private readonly global::System.Collections.Generic.List<TroopDTO> _marchList = new global::System.Collections.Generic.List<TroopDTO>();
        /// <summary>
        /// Tag 14 with wire type 2 gives the key (14 &lt;&lt; 3) | 2 = 114, one byte before each
        /// troop entry's length prefix. An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, Name = @"marchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TroopDTO> marchList
        {
            get { return _marchList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags found while reading are held here and written back out when the object is
        /// serialized again. The store is created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
