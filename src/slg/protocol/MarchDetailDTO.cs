/*
 * Carries the detail of one march as a protobuf-net message. It holds a type enum, start and end
 * positions and times, optional attacker and defencer, and optional nested build, imperialCity and
 * smallImperialCity messages. It also holds mass and speed-up figures, gather fields and a list of
 * troops. Every nested message stays null when it is not sent, and the class enforces no link
 * between type and which of them appears, so readers must null-check each one. The int and long
 * members are IsRequired and always written. troopList is a repeated field filled in place.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchDetailDTO")]
    public class MarchDetailDTO : global::ProtoBuf.IExtensible
    {
        public MarchDetailDTO() { }

        /// <summary>
        /// This is not required; absent on the wire, it leaves the enum's zero value. The same
        /// holds for gatherMapType.
        /// </summary>
        private MarchType _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// startPos and endPos are independent optional positions, and either can read back null.
        /// </summary>
        private PositionDTO _startPos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"startPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO startPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }

        private PositionDTO _endPos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO endPos
        {
            get { return _endPos; }
            set { _endPos = value; }
        }

        /// <summary>
        /// startTime and endTime are required longs, always written. The class keeps no relation
        /// between them.
        /// </summary>
        private long _startTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// attacker and defencer share the TroopPlayerDTO type, and either may be null
        /// independently after reading.
        /// </summary>
        private TroopPlayerDTO _attacker;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TroopPlayerDTO attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }

        private TroopPlayerDTO _defencer;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"defencer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TroopPlayerDTO defencer
        {
            get { return _defencer; }
            set { _defencer = value; }
        }

        /// <summary>
        /// build, imperialCity and smallImperialCity are separate optional fields, 8 to 10, rather
        /// than a oneof. A sender can set several at once, and protobuf-net writes each non-null
        /// one.
        /// </summary>
        private MarchBuildDTO _build;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarchBuildDTO build
        {
            get { return _build; }
            set { _build = value; }
        }

        private ImperialCityDTO _imperialCity;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"imperialCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ImperialCityDTO imperialCity
        {
            get { return _imperialCity; }
            set { _imperialCity = value; }
        }

        private SmallImperialCityDTO _smallImperialCity;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"smallImperialCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SmallImperialCityDTO smallImperialCity
        {
            get { return _smallImperialCity; }
            set { _smallImperialCity = value; }
        }

        /// <summary>
        /// This is a required long, written as field 11 even when it is 0. massType and speedUpNum
        /// are likewise required ints.
        /// </summary>
        private long _massMarchId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"massMarchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long massMarchId
        {
            get { return _massMarchId; }
            set { _massMarchId = value; }
        }

        private int _massType;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"massType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int massType
        {
            get { return _massType; }
            set { _massType = value; }
        }

        private int _speedUpNum;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"speedUpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedUpNum
        {
            get { return _speedUpNum; }
            set { _speedUpNum = value; }
        }

        private MapGridType _gatherMapType;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"gatherMapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapGridType gatherMapType
        {
            get { return _gatherMapType; }
            set { _gatherMapType = value; }
        }

        /// <summary>
        /// gatherResType is an int while gatherMapType is an enum. They are independent fields, and
        /// the class does not relate them.
        /// </summary>
        private int _gatherResType;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"gatherResType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gatherResType
        {
            get { return _gatherResType; }
            set { _gatherResType = value; }
        }

        /// <summary>
        /// This list is readonly with only a getter, so protobuf-net adds decoded items to the
        /// existing list. Merging a message into an instance that already holds troops therefore
        /// appends rather than replaces. Each TroopDTO is written as its own length-prefixed field
        /// 16 entry. An empty list writes nothing, and a reader then sees an empty list, never
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TroopDTO> _troopList = new global::System.Collections.Generic.List<TroopDTO>();
        [global::ProtoBuf.ProtoMember(16, Name = @"troopList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TroopDTO> troopList
        {
            get { return _troopList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
