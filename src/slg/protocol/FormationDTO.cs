/*
 * Describes one formation entry as a protobuf-net message: four integers marked required, which
 * are written even when zero, and an optional unit type at tag 2.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationDTO")]
    public class FormationDTO : global::ProtoBuf.IExtensible
    {
        public FormationDTO() { }

        private int _formationId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formationId
        {
            get { return _formationId; }
            set { _formationId = value; }
        }

        private UnitType _type;
        /// <summary>
        /// This is the only field not marked required. It is encoded as a varint of the enum's
        /// underlying value, like the integers around it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UnitType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _configId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        /// <summary>
        /// Position is a bare int here, not a PositionDTO as in the map messages.
        /// </summary>
        private int _position;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _count;
        /// <summary>
        /// Plain varint encoding: a count of 300 takes two bytes after its key, while a negative
        /// count would take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
