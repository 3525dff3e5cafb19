/*
 * Protobuf-net message of three required fields, buildingId, useDiamond and itemId, each written
 * every time, so both useDiamond and itemId are present on every request whatever their values.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResourceBuildingSpeedUpRequest")]
    public class ResourceBuildingSpeedUpRequest : global::ProtoBuf.IExtensible
    {
        public ResourceBuildingSpeedUpRequest() { }

        private int _buildingId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private bool _useDiamond;
        /// <summary>
        /// Bool as varint 0 or 1 under key 0x10; false is still sent as 10 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"useDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool useDiamond
        {
            get { return _useDiamond; }
            set { _useDiamond = value; }
        }

        private int _itemId;
        /// <summary>
        /// Nothing in this class ties itemId to useDiamond; both are encoded regardless of each
        /// other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
