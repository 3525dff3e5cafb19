/*
 * Groups the messages recorded for one frame: a required frame number plus a repeated list of
 * MsgDetailDTO entries, serialized by protobuf-net.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EachFrameMsgDTO")]
    public class EachFrameMsgDTO : global::ProtoBuf.IExtensible
    {
        public EachFrameMsgDTO() { }

        private int _frame;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        /// <summary>
        /// The list is getter-only and created up front, so protobuf-net fills it by adding
        /// entries. An empty list writes nothing, and deserializing into an existing instance
        /// appends to what is already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgDetailDTO> _msgDetail = new global::System.Collections.Generic.List<MsgDetailDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"msgDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgDetailDTO> msgDetail
        {
            get { return _msgDetail; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
