/*
 * Protobuf-net login request with two optional strings, platform at tag 1 and puid at tag 2. Each
 * is skipped when null and written length-delimited otherwise, so an empty string still reaches
 * the reader.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UserAccountLoginRequest")]
    public class UserAccountLoginRequest : global::ProtoBuf.IExtensible
    {
        public UserAccountLoginRequest() { }

        private string _platform;
        /// <summary>
        /// Neither field is required, so a request with both null and no extension data encodes to
        /// no field bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        private string _puid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"puid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string puid
        {
            get { return _puid; }
            set { _puid = value; }
        }

        /// <summary>
        /// Holds unknown fields for re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
