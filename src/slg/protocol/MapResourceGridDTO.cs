/*
 * Describes a resource grid and the party gathering from it, as two protobuf-net messages.
 * MapResourceGridDTO carries required type, level and remain ints, plus an optional
 * MapResourceOccupierDTO. The occupier embeds a MapPlayerProfileDTO, required gather figures and a
 * protection flag. When no occupier is sent, the property reads back null. All int and bool
 * members are sent even when they are 0 or false.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapResourceGridDTO")]
    public class MapResourceGridDTO : global::ProtoBuf.IExtensible
    {
        public MapResourceGridDTO() { }

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// type and level are required ints, written on every serialize.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// This is a required int. A negative value would be encoded in ten bytes because of the
        /// twos-complement varint format, while values from 0 to 127 take one byte.
        /// </summary>
        private int _remain;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"remain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remain
        {
            get { return _remain; }
            set { _remain = value; }
        }

        /// <summary>
        /// This nested message is written length-prefixed as field 4. A grid sent without it reads
        /// back with occupier set to null.
        /// </summary>
        private MapResourceOccupierDTO _occupier;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"occupier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapResourceOccupierDTO occupier
        {
            get { return _occupier; }
            set { _occupier = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This class is reached through MapResourceGridDTO.occupier. It nests a full player profile,
    /// so that profile's null rules apply one level deeper.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapResourceOccupierDTO")]
    public class MapResourceOccupierDTO : global::ProtoBuf.IExtensible
    {
        public MapResourceOccupierDTO() { }

        /// <summary>
        /// This may be null independently of the gather fields, which are always written.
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
        /// This is a long, like gatherTime. It is required, so 0 is still written as field 2.
        /// </summary>
        private long _marchid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"marchid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchid
        {
            get { return _marchid; }
            set { _marchid = value; }
        }

        private long _gatherTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gatherTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gatherTime
        {
            get { return _gatherTime; }
            set { _gatherTime = value; }
        }

        /// <summary>
        /// gatherNum is an int, so it cannot exceed 2147483647, whereas gatherTime above is a long.
        /// </summary>
        private int _gatherNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"gatherNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gatherNum
        {
            get { return _gatherNum; }
            set { _gatherNum = value; }
        }

        /// <summary>
        /// gatherRate and addRate are plain ints on the wire. The class does no arithmetic with
        /// them, so any combining of the two is left to the code that reads them.
        /// </summary>
        private int _gatherRate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"gatherRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gatherRate
        {
            get { return _gatherRate; }
            set { _gatherRate = value; }
        }

        private int _addRate;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"addRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addRate
        {
            get { return _addRate; }
            set { _addRate = value; }
        }

        /// <summary>
        /// This bool flag is written even when false, as one tag byte and one value byte.
        /// </summary>
        private bool _hasAtkProtect;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"hasAtkProtect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hasAtkProtect
        {
            get { return _hasAtkProtect; }
            set { _hasAtkProtect = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
