/*
 * Answers a removal request with buildingId, a required int in protobuf field 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingRemoveResponse")]
    public class BuildingRemoveResponse : global::ProtoBuf.IExtensible
    {
        public BuildingRemoveResponse() { }

        private int _buildingId;
        /// <summary>
        /// buildingId is a varint, so ids below 128 take one byte, while any negative id takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
