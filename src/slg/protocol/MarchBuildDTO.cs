/*
 * Describes a building as a protobuf-net message of seven required members: two longs, bid and
 * allianceId, and five ints. Because every member is IsRequired, each one is written on every
 * serialize, even when it is 0. An all-zero instance therefore still takes 14 bytes: seven fields,
 * each with one tag byte and one value byte.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchBuildDTO")]
    public class MarchBuildDTO : global::ProtoBuf.IExtensible
    {
        public MarchBuildDTO() { }

        private long _bid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private long _allianceId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        private int _buildType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"buildType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildType
        {
            get { return _buildType; }
            set { _buildType = value; }
        }

        /// <summary>
        /// level and effectLevel are separate required ints, and the class keeps no relation
        /// between them.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The name hpMow is used as it stands for both the property and the schema name. Only
        /// field number 5 matters on the wire.
        /// </summary>
        private int _hpMow;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hpMow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hpMow
        {
            get { return _hpMow; }
            set { _hpMow = value; }
        }

        private int _effectLevel;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"effectLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectLevel
        {
            get { return _effectLevel; }
            set { _effectLevel = value; }
        }

        /// <summary>
        /// This is a plain int rather than an enum type, so the class accepts any value. Mapping it
        /// to a meaning is up to the reader.
        /// </summary>
        private int _stationType;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"stationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stationType
        {
            get { return _stationType; }
            set { _stationType = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
