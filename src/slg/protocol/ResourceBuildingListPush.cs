/*
 * Protobuf-net message carrying a repeated list of ResourceBuildingDTO records as field 1, one
 * length-prefixed entry per building.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResourceBuildingListPush")]
    public class ResourceBuildingListPush : global::ProtoBuf.IExtensible
    {
        public ResourceBuildingListPush() { }

        /// <summary>
        /// Readonly and never null; deserializing appends, an empty list writes no bytes at all,
        /// and entries sharing a buildingId are neither merged nor rejected here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResourceBuildingDTO> _resourceBuildings = new global::System.Collections.Generic.List<ResourceBuildingDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"resourceBuildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResourceBuildingDTO> resourceBuildings
        {
            get { return _resourceBuildings; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
