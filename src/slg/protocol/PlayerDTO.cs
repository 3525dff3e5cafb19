/*
 * Describes one player in eleven protobuf fields. The required fields playerId (ulong), level,
 * hasChangedName, image, nextIconTime and levelRewarded are written on every encode, even at 0 or
 * false. The optional name, icon, clientVersion and mapGridPosition are dropped while null, and
 * properties is a repeated PropertyDTO list filled in place. PlayerDataPush carries one instance.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerDTO")]
    public class PlayerDTO : global::ProtoBuf.IExtensible
    {
        public PlayerDTO() { }

        private ulong _playerId;
        /// <summary>
        /// An unsigned id in plain varint form; ids of 2^63 and above still decode exactly, using
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _name;
        /// <summary>
        /// An empty name is still written as a zero-length string, while null leaves field 2 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private PositionDTO _mapGridPosition;
        /// <summary>
        /// A nested PositionDTO written length-prefixed; null sends no position at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mapGridPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO mapGridPosition
        {
            get { return _mapGridPosition; }
            set { _mapGridPosition = value; }
        }

        private bool _hasChangedName;
        /// <summary>
        /// Sent as varint 0 or 1 even when false, since the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"hasChangedName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hasChangedName
        {
            get { return _hasChangedName; }
            set { _hasChangedName = value; }
        }

        private string _icon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _image;
        /// <summary>
        /// image is a required int while icon is an optional string. They are separate fields, and
        /// nothing here keeps them in step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"image", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int image
        {
            get { return _image; }
            set { _image = value; }
        }

        private long _nextIconTime;
        /// <summary>
        /// Same shape as nextIconTime in PlayerIconChangePush: a required long, encoded even when
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"nextIconTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nextIconTime
        {
            get { return _nextIconTime; }
            set { _nextIconTime = value; }
        }

        private string _clientVersion;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string clientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }

        private int _levelRewarded;
        /// <summary>
        /// A required int, sent even when 0; nothing here compares it with level.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"levelRewarded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int levelRewarded
        {
            get { return _levelRewarded; }
            set { _levelRewarded = value; }
        }

        private readonly global::System.Collections.Generic.List<PropertyDTO> _properties = new global::System.Collections.Generic.List<PropertyDTO>();
        /// <summary>
        /// A readonly list created with the object, so it is never null. Decoding appends each
        /// PropertyDTO it reads, and an empty list adds no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PropertyDTO> properties
        {
            get { return _properties; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
