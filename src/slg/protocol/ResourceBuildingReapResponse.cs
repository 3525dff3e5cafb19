/*
 * Protobuf-net message returning a required buildingId plus an optional PropertyDTO, resourcrAdd,
 * holding a type and value pair.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResourceBuildingReapResponse")]
    public class ResourceBuildingReapResponse : global::ProtoBuf.IExtensible
    {
        public ResourceBuildingReapResponse() { }

        private int _buildingId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private PropertyDTO _resourcrAdd;
        /// <summary>
        /// Optional nested PropertyDTO: omitted while null, so a reply without it decodes with
        /// resourcrAdd null and callers must check before reading type or value; when present it
        /// goes out under key 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"resourcrAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PropertyDTO resourcrAdd
        {
            get { return _resourcrAdd; }
            set { _resourcrAdd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
