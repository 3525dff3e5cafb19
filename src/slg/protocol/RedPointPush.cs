/*
 * Protobuf-net message carrying a repeated list of RedPointDTO records as field 1, each encoded as
 * its own length-prefixed entry.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RedPointPush")]
    public class RedPointPush : global::ProtoBuf.IExtensible
    {
        public RedPointPush() { }

        /// <summary>
        /// Created once and read-only, so it is never null; reads append to it and an empty list
        /// sends nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RedPointDTO> _pointes = new global::System.Collections.Generic.List<RedPointDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"pointes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RedPointDTO> pointes
        {
            get { return _pointes; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
