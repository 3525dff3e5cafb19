/*
 * Pushes a list of BuildingDTO entries together with a BuildingCompleteType that marks which kind
 * of completion they are.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingCompletePush")]
    public class BuildingCompletePush : global::ProtoBuf.IExtensible
    {
        public BuildingCompletePush() { }

        private readonly global::System.Collections.Generic.List<BuildingDTO> _building = new global::System.Collections.Generic.List<BuildingDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuildingDTO> building
        {
            get { return _building; }
        }

        /// <summary>
        /// A new instance has type 0, which matches neither BUILDING_COMPLETE_BUILD nor
        /// BUILDING_COMPLETE_UPGRADE, so set it before sending.
        /// </summary>
        private BuildingCompleteType _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BuildingCompleteType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
