/*
 * Protobuf-net message describing one grid in a war: an optional PositionDTO, a required int type,
 * required long allianceId and playerId, and a required bool isBroken. The type is a plain int
 * rather than an enum, so any value decodes without a mapping.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarGridDTO")]
    public class WarGridDTO : global::ProtoBuf.IExtensible
    {
        public WarGridDTO() { }

        private PositionDTO _pos;
        /// <summary>
        /// Nested position under tag 1; a null pos is left out and reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _type;
        /// <summary>
        /// Required, so a type of 0 is still written as tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _allianceId;
        /// <summary>
        /// Both ids are required longs, written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        private long _playerId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private bool _isBroken;
        /// <summary>
        /// The bool is encoded as a varint 0 or 1; because it is required, false is written too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isBroken", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBroken
        {
            get { return _isBroken; }
            set { _isBroken = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
