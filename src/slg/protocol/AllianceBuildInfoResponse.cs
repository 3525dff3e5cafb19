/*
 * Wraps one MapAllianceBuildDTO as optional protobuf field 1. When build is null nothing is
 * written for it, and a reader gets null back.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceBuildInfoResponse")]
    public class AllianceBuildInfoResponse : global::ProtoBuf.IExtensible
    {
        public AllianceBuildInfoResponse() { }

        private MapAllianceBuildDTO _build;
        /// <summary>
        /// Field number 1 is what identifies this value on the wire; renumbering it breaks messages
        /// exchanged with code that uses the old number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapAllianceBuildDTO build
        {
            get { return _build; }
            set { _build = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
