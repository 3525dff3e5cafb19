/*
 * Holds four required int fields, type, point, defCount and addCount, numbered 1 to 4 and always
 * written, even when 0. The class keeps them side by side with no derived total, and
 * PlayerCountPush sends a list of these.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerCount")]
    public class PlayerCount : global::ProtoBuf.IExtensible
    {
        public PlayerCount() { }

        private int _type;
        /// <summary>
        /// type is a plain int, not an enum, so any 32-bit value decodes without a range check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _point;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int point
        {
            get { return _point; }
            set { _point = value; }
        }

        private int _defCount;
        /// <summary>
        /// Each int is a varint: 0 to 127 take one byte and 128 takes two. A negative value takes
        /// ten, because the int is sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"defCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defCount
        {
            get { return _defCount; }
            set { _defCount = value; }
        }

        private int _addCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"addCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addCount
        {
            get { return _addCount; }
            set { _addCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
