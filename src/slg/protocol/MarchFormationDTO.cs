/*
 * Summarizes one march as a protobuf-net message: required marchId and power, optional marchType
 * and state enums, an optional position and a repeated list of formation entries. The enum members
 * keep their zero value and pos stays null when absent. The list is created empty along with the
 * object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchFormationDTO")]
    public class MarchFormationDTO : global::ProtoBuf.IExtensible
    {
        public MarchFormationDTO() { }

        private long _marchId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"marchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        private MarchType _marchType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"marchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchType marchType
        {
            get { return _marchType; }
            set { _marchType = value; }
        }

        private MarchState _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchState state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// This stays null on read when the sender sets no position.
        /// </summary>
        private PositionDTO _pos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// This is an int, while the id in this message is a long, so a power above 2147483647
        /// cannot be carried.
        /// </summary>
        private int _power;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// This list is get-only, so protobuf-net fills it in place. Merging into a reused instance
        /// appends to the entries already present, so clear it first to replace them. Items are
        /// written in list order as repeated field 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormationDetailDTO> _formation = new global::System.Collections.Generic.List<FormationDetailDTO>();
        [global::ProtoBuf.ProtoMember(6, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDetailDTO> formation
        {
            get { return _formation; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
