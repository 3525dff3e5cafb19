/*
 * Protobuf-net message for an alliance in a war: a required long id, an optional name string, a
 * required int score and a WarSide enum. Required fields are written even when zero, while a null
 * name is skipped. The extension object keeps fields with tags not listed here.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarAllianceDTO")]
    public class WarAllianceDTO : global::ProtoBuf.IExtensible
    {
        public WarAllianceDTO() { }

        private long _id;
        /// <summary>
        /// Tag 1 long id; 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _score;
        /// <summary>
        /// Score is a signed int, so a negative score costs ten bytes as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        private WarSide _side;
        /// <summary>
        /// Enum encoded as its integer; it is not marked required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"side", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WarSide side
        {
            get { return _side; }
            set { _side = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
