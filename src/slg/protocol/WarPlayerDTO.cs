/*
 * One player in a war, as a protobuf-net message: a required 64-bit id and alliance id (tags 1 and
 * 4) and an optional name and icon (tags 2 and 3). WarSceneEnterResponse and WarUpdatedPush carry
 * lists of it.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarPlayerDTO")]
    public class WarPlayerDTO : global::ProtoBuf.IExtensible
    {
        public WarPlayerDTO() { }

        private long _playerId;
        /// <summary>
        /// IsRequired makes protobuf-net write the field even when it is 0. TwosComplement encodes
        /// it as a plain varint, so a negative id takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        private string _name;
        /// <summary>
        /// A null name matches the declared default and is left out of the message; after reading,
        /// a missing name stays null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private long _allianceId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
