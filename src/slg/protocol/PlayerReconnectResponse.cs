/*
 * Protobuf-net message holding one optional ReconnectState enum value as field 1, plus an
 * extension slot for undeclared fields.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerReconnectResponse")]
    public class PlayerReconnectResponse : global::ProtoBuf.IExtensible
    {
        public PlayerReconnectResponse() { }

        private ReconnectState _state;
        /// <summary>
        /// Optional with no declared default, so the zero value of the enum is omitted on write and
        /// restored as zero when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ReconnectState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
