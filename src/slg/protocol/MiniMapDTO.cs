/*
 * Places one mini-map grid entry: an optional PositionDTO location in field 1 and a MapGridType in
 * field 2, neither of them required on the wire.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MiniMapDTO")]
    public class MiniMapDTO : global::ProtoBuf.IExtensible
    {
        public MiniMapDTO() { }

        private PositionDTO _location;
        /// <summary>
        /// Null leaves the location off entirely, so readers of a decoded entry must allow for no
        /// position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO location
        {
            get { return _location; }
            set { _location = value; }
        }

        private MapGridType _type;
        /// <summary>
        /// With no DefaultValue given, a zero enum may be omitted and then decodes as the zero
        /// member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapGridType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
