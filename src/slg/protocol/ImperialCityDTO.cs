/*
 * Describes an imperial city for protobuf-net: two optional alliance summaries and a repeated list
 * of troop entries. Either alliance may be null, and it is then left off the wire. The list starts
 * empty and is filled in place when a message is read.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ImperialCityDTO")]
    public class ImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public ImperialCityDTO() { }

        private AllianceSimpleDTO _ownAlliance;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ownAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO ownAlliance
        {
            get { return _ownAlliance; }
            set { _ownAlliance = value; }
        }

        private AllianceSimpleDTO _occupyAlliance;
        /// <summary>
        /// Kept under its own tag, separate from ownAlliance. Nothing in this class ties the two
        /// together, so either can be set without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"occupyAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO occupyAlliance
        {
            get { return _occupyAlliance; }
            set { _occupyAlliance = value; }
        }

        /// <summary>
        /// An empty list sends no bytes for tag 3, so a reader cannot tell an empty list from an
        /// absent one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TroopDTO> _marchList = new global::System.Collections.Generic.List<TroopDTO>();
        [global::ProtoBuf.ProtoMember(3, Name = @"marchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TroopDTO> marchList
        {
            get { return _marchList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
