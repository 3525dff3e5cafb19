/*
 * Returns a list of MarchFormationDTO entries as repeated field 1 and carries nothing else.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchSoldierResponse")]
    public class MarchSoldierResponse : global::ProtoBuf.IExtensible
    {
        public MarchSoldierResponse() { }

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. protobuf-net
        /// appends decoded items to it. An empty list writes no bytes and reads back as an empty
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MarchFormationDTO> _formations = new global::System.Collections.Generic.List<MarchFormationDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MarchFormationDTO> formations
        {
            get { return _formations; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
