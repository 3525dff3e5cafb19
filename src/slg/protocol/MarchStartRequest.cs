/*
 * Describes a march to start with five fields: an optional target position (1), a required objId
 * (2), repeated FormationDTO entries (3), an optional MarchType (4) and a required massTime (5).
 * Required fields are always written. The position is left off while null, and the formations list
 * is filled in place on decode.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchStartRequest")]
    public class MarchStartRequest : global::ProtoBuf.IExtensible
    {
        public MarchStartRequest() { }

        private PositionDTO _position;
        /// <summary>
        /// Null means the field is omitted and decodes back to null, so readers must handle a
        /// missing position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO position
        {
            get { return _position; }
            set { _position = value; }
        }

        private long _objId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"objId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long objId
        {
            get { return _objId; }
            set { _objId = value; }
        }

        private readonly global::System.Collections.Generic.List<FormationDTO> _formations = new global::System.Collections.Generic.List<FormationDTO>();
        [global::ProtoBuf.ProtoMember(3, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDTO> formations
        {
            get { return _formations; }
        }

        private MarchType _type;
        /// <summary>
        /// Not required and given no DefaultValue, so protobuf-net may skip the enum when it is
        /// zero; a reader then gets the enum's zero member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _massTime;
        /// <summary>
        /// Written even when 0; held as an int, so it is limited to the 32-bit signed range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"massTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int massTime
        {
            get { return _massTime; }
            set { _massTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
