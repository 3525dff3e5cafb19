/*
 * Pairs a required int msgCMD (field 1) with an optional raw byte array (field 2). The class
 * neither looks inside data nor ties its content to msgCMD.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgDetailDTO")]
    public class MsgDetailDTO : global::ProtoBuf.IExtensible
    {
        public MsgDetailDTO() { }

        private int _msgCMD;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgCMD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int msgCMD
        {
            get { return _msgCMD; }
            set { _msgCMD = value; }
        }

        private byte[] _data;
        /// <summary>
        /// Written as a length-prefixed byte field. A null array is not sent, while an empty array
        /// differs from the null default and goes out as a zero-length field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
