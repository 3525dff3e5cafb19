/*
 * Returns three optional strings, fileName, uploadAddress and token, as fields 1 to 3. Each is
 * left off the wire while null and reads back as null, so any mix of the three may arrive; the
 * class does not require them to come together.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerIconUploadResponse")]
    public class PlayerIconUploadResponse : global::ProtoBuf.IExtensible
    {
        public PlayerIconUploadResponse() { }

        private string _fileName;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"fileName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _uploadAddress;
        /// <summary>
        /// Strings travel as UTF-8 with a length prefix; an empty string is still written and
        /// arrives as empty, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uploadAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string uploadAddress
        {
            get { return _uploadAddress; }
            set { _uploadAddress = value; }
        }

        private string _token;
        /// <summary>
        /// This token is field 3, while PlatformLoginRequest uses field 1 for its token; field
        /// numbers belong to each message and do not clash.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
