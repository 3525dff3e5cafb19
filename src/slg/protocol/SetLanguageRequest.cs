/*
 * Protobuf-net message carrying one optional language string. Fields read from the wire with tags
 * it does not declare are kept in the extension object, so a round trip does not drop them.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SetLanguageRequest")]
    public class SetLanguageRequest : global::ProtoBuf.IExtensible
    {
        public SetLanguageRequest() { }

        private string _language;
        /// <summary>
        /// Tag 1 is written only when the value is non-null, because the declared default is null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string language
        {
            get { return _language; }
            set { _language = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
