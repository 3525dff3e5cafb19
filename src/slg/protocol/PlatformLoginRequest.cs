/*
 * Sends login data as two optional fields: a token string in field 1 and a nested UserInfoDTO in
 * field 2. Either may be null, in which case it is left off the wire and decodes back as null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlatformLoginRequest")]
    public class PlatformLoginRequest : global::ProtoBuf.IExtensible
    {
        public PlatformLoginRequest() { }

        private string _token;
        /// <summary>
        /// Strings are encoded as UTF-8 with a length prefix. An empty string differs from the null
        /// default and is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private UserInfoDTO _userInfo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public UserInfoDTO userInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
