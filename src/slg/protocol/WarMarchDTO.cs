/*
 * Carries one march between two positions as a protobuf-net message: march and player ids, from
 * and to positions, start and end times, a state, a repeated list of hero type numbers and an
 * optional power. The first seven fields are marked required. Power is kept in a nullable backing
 * field, so an unset power stays distinct from zero and is left off the wire.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarMarchDTO")]
    public class WarMarchDTO : global::ProtoBuf.IExtensible
    {
        public WarMarchDTO() {}

        private long _marchId;
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire, so changing one breaks
        /// exchange with peers using the current numbering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        private long _playerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private PositionDTO _from;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PositionDTO from
        {
            get { return _from; }
            set { _from = value; }
        }
        private PositionDTO _to;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PositionDTO to
        {
            get { return _to; }
            set { _to = value; }
        }
        private int _startTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }
        private int _endTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }
        private WarMarchState _state;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WarMarchState state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// The list has no setter, so parsing appends into this instance and callers fill it with
        /// Add. An empty list writes no tag 8 entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _heroType = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(8, Name=@"heroType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> heroType
        {
            get { return _heroType; }
        }
      
        /// <summary>
        /// Null means absent. The getter maps that to 0, so reading power alone cannot tell an
        /// unset value from a real zero.
        /// </summary>
        private int? _power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power ?? default(int); }
            set { _power = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool powerSpecified
        {
            get { return _power != null; }
            set
            {
                // Acts only when the flag would change: enabling from null stores the getter's 0,
                // and disabling drops the number. For example, power = 5 then powerSpecified =
                // false leaves power reading 0.
                if (value == (_power == null))
                    _power = value ? this.power : null;
            }
        }
        /// <summary>
        /// protobuf-net finds these by name to skip tag 9 while unset and to clear it on reset.
        /// </summary>
        private bool ShouldSerializepower() { return powerSpecified; }
        private void Resetpower() { powerSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds fields with tags this class does not declare, so they survive a read and re-write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
