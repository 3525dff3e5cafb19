/*
 * Protobuf-net message returning a list of ServerDTO records plus an optional serverCount, which
 * is sent separately from the list and is not tied to its length by this class.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerQueryServerResponse")]
    public class PlayerQueryServerResponse : global::ProtoBuf.IExtensible
    {
        public PlayerQueryServerResponse() { }

        /// <summary>
        /// Getter-only and never null; deserialization adds entries to it, so reading twice into
        /// one instance would merge both lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ServerDTO> _servers = new global::System.Collections.Generic.List<ServerDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"servers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ServerDTO> servers
        {
            get { return _servers; }
        }

        private int _serverCount;
        /// <summary>
        /// Optional with implicit default zero, so zero is left off the wire and reads back as
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"serverCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int serverCount
        {
            get { return _serverCount; }
            set { _serverCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
