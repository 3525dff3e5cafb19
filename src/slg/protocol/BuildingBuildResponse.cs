/*
 * Answers a build request with the resulting buildingId and the quick flag, both required protobuf
 * fields that are written even at 0 or false.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingBuildResponse")]
    public class BuildingBuildResponse : global::ProtoBuf.IExtensible
    {
        public BuildingBuildResponse() { }

        private int _buildingId;
        /// <summary>
        /// The field numbers here differ from those in the request: quick is field 4 in
        /// BuildingBuildRequest but field 2 here, so the two classes cannot be read as each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private bool _quick;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"quick", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
