/*
 * Returns two separate repeated lists: MiniMapDTO entries in field 1 and SmimOccupyDTO entries in
 * field 2. Nothing in the class links an entry in one list to an entry in the other by index.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MiniMapResponse")]
    public class MiniMapResponse : global::ProtoBuf.IExtensible
    {
        public MiniMapResponse() { }

        /// <summary>
        /// Readonly and initialised inline, so the list exists before decoding and protobuf-net
        /// adds each decoded entry to it instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MiniMapDTO> _maps = new global::System.Collections.Generic.List<MiniMapDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"maps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MiniMapDTO> maps
        {
            get { return _maps; }
        }

        /// <summary>
        /// Same pattern as maps: never null, and it stays empty when field 2 is absent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SmimOccupyDTO> _smimOccupyInfo = new global::System.Collections.Generic.List<SmimOccupyDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"smimOccupyInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SmimOccupyDTO> smimOccupyInfo
        {
            get { return _smimOccupyInfo; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
