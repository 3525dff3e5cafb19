/*
 * Describes the formation sent with one march as a protobuf-net message: the march id, a repeated
 * list of formation details, a required power, and an optional starting position, battle id and
 * server id. Each optional number sits in a nullable field. Its Specified flag and ShouldSerialize
 * method decide whether it is written, so 0 and absent stay distinct.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarMarchFormDTO")]
    public class WarMarchFormDTO : global::ProtoBuf.IExtensible
    {
        public WarMarchFormDTO() {}

        /// <summary>
        /// Backs the required power at tag 3. Unlike the optional numbers it is a plain int, so it
        /// is written even when 0.
        /// </summary>
        private int _power;
        private long _marchId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        /// <summary>
        /// Tag 2 has no setter, so parsing appends entries to this list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormationDetailDTO> _formation = new global::System.Collections.Generic.List<FormationDetailDTO>();
        [global::ProtoBuf.ProtoMember(2, Name=@"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDetailDTO> formation
        {
            get { return _formation; }
        }
  
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private PositionDTO _from = default(PositionDTO);
        /// <summary>
        /// Null leaves tag 4 off the wire, and a message without it reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO from
        {
            get { return _from; }
            set { _from = value; }
        }
        private long? _battleId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleId
        {
            get { return _battleId ?? default(long); }
            set { _battleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool battleIdSpecified
        {
            get { return _battleId != null; }
            set
            {
                // Changes state only when the flag flips: enabling from null stores 0, and
                // disabling drops the id. For example, battleId = 42 then battleIdSpecified =
                // false makes battleId read 0 and leaves tag 5 unwritten.
                if (value == (_battleId == null))
                    _battleId = value ? this.battleId : null;
            }
        }
        /// <summary>
        /// protobuf-net finds this by name and uses it to skip tag 5 while unset.
        /// </summary>
        private bool ShouldSerializebattleId() { return battleIdSpecified; }
        private void ResetbattleId() { battleIdSpecified = false; }

        private long? _serverId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long serverId
        {
            get { return _serverId ?? default(long); }
            set { _serverId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool serverIdSpecified
        {
            get { return _serverId != null; }
            set
            {
                // Same flip rule as battleIdSpecified, applied to the server id at tag 6.
                if (value == (_serverId == null))
                    _serverId = value ? this.serverId : null;
            }
        }
        private bool ShouldSerializeserverId() { return serverIdSpecified; }
        private void ResetserverId() { serverIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields with unknown tags so they survive a read and re-write of this message.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
