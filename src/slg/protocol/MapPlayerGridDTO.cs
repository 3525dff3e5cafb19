/*
 * Describes a player grid as a protobuf-net message: an optional nested player profile, three int
 * end-time fields and three bool flags. Every value-type member is IsRequired, so each is written
 * even when it is 0 or false. A message serialized from this type therefore always carries all
 * six. The player reference is the only member that can be absent, and then it stays null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapPlayerGridDTO")]
    public class MapPlayerGridDTO : global::ProtoBuf.IExtensible
    {
        public MapPlayerGridDTO() { }

        /// <summary>
        /// This is a nested message that stays null on read when the sender left it out.
        /// </summary>
        private MapPlayerProfileDTO _player;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapPlayerProfileDTO player
        {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// This is held as an int, unlike the long time values in other messages here, so it can
        /// carry no value above 2147483647. The spyProtectEndTime and newBieProtectEndTime fields
        /// below are the same. Widening any of them to long keeps the same varint bytes for every
        /// value that fits in an int.
        /// </summary>
        private int _atkProtectEndTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"atkProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int atkProtectEndTime
        {
            get { return _atkProtectEndTime; }
            set { _atkProtectEndTime = value; }
        }

        private int _spyProtectEndTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"spyProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spyProtectEndTime
        {
            get { return _spyProtectEndTime; }
            set { _spyProtectEndTime = value; }
        }

        private int _newBieProtectEndTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"newBieProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int newBieProtectEndTime
        {
            get { return _newBieProtectEndTime; }
            set { _newBieProtectEndTime = value; }
        }

        /// <summary>
        /// Bools go out as a single varint byte, 0 or 1. With IsRequired, the false case is still
        /// sent; this also holds for isWhiteFlag and isEmbassy.
        /// </summary>
        private bool _isBurning;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"isBurning", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBurning
        {
            get { return _isBurning; }
            set { _isBurning = value; }
        }

        private bool _isWhiteFlag;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"isWhiteFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isWhiteFlag
        {
            get { return _isWhiteFlag; }
            set { _isWhiteFlag = value; }
        }

        private bool _isEmbassy;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"isEmbassy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isEmbassy
        {
            get { return _isEmbassy; }
            set { _isEmbassy = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
