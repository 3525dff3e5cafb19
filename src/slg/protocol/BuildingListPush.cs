/*
 * Pushes a list of BuildingDTO entries, each written as its own field-1 message in list order.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingListPush")]
    public class BuildingListPush : global::ProtoBuf.IExtensible
    {
        public BuildingListPush() { }

        /// <summary>
        /// The list reference is read-only. An empty list sends nothing, and reading into a reused
        /// instance adds to what it already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BuildingDTO> _buildings = new global::System.Collections.Generic.List<BuildingDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuildingDTO> buildings
        {
            get { return _buildings; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
