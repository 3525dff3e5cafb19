/*
 * Asks to place a building of buildingType on gridId with two bool flags, oper and quick, all four
 * as required protobuf fields 1 to 4.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingBuildRequest")]
    public class BuildingBuildRequest : global::ProtoBuf.IExtensible
    {
        public BuildingBuildRequest() { }

        private int _buildingType;
        /// <summary>
        /// buildingType and gridId are ints, not enums, so any value passes through serialization
        /// without a check against a list of known types.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingType
        {
            get { return _buildingType; }
            set { _buildingType = value; }
        }

        private int _gridId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridId
        {
            get { return _gridId; }
            set { _gridId = value; }
        }

        private bool _oper;
        /// <summary>
        /// Both bools are required, so a false value is written as an explicit field rather than
        /// left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool oper
        {
            get { return _oper; }
            set { _oper = value; }
        }

        private bool _quick;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"quick", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool quick
        {
            get { return _quick; }
            set { _quick = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
