/*
 * Protobuf-net messages nesting a spy report: the response wraps one ReportSpyDTO, which holds an
 * optional city section and an optional resource section; the city section carries a wall troop
 * plus a list of aid troops, and the resource section carries a march formation. Each level is
 * optional and sent as a length-prefixed nested message, so any part left null simply drops out of
 * the encoded bytes. Readers therefore need a null check at every step down the tree.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReportSpyDetailResponse")]
    public class ReportSpyDetailResponse : global::ProtoBuf.IExtensible
    {
        public ReportSpyDetailResponse() { }

        private ReportSpyDTO _report;
        /// <summary>
        /// Null when the reply has no report; key 0x0A precedes its length-prefixed body.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"report", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ReportSpyDTO report
        {
            get { return _report; }
            set { _report = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Report body; either, both or neither of its two sections may be present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReportSpyDTO")]
    public class ReportSpyDTO : global::ProtoBuf.IExtensible
    {
        public ReportSpyDTO() { }

        private ReportSpyCityDTO _city;
        /// <summary>
        /// Omitted while null, so a report without a city section decodes with city null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ReportSpyCityDTO city
        {
            get { return _city; }
            set { _city = value; }
        }

        private ReportSpyResourceDTO _resource;
        /// <summary>
        /// Tag 2, wire key 0x12; independent of city, so it can be set without it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ReportSpyResourceDTO resource
        {
            get { return _resource; }
            set { _resource = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// City section of the report: one optional TroopDTO for the wall and any number of aid
    /// TroopDTO entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReportSpyCityDTO")]
    public class ReportSpyCityDTO : global::ProtoBuf.IExtensible
    {
        public ReportSpyCityDTO() { }

        private TroopDTO _wallArmies;
        /// <summary>
        /// Null when absent; being optional, it can be missing while aids still has entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"wallArmies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TroopDTO wallArmies
        {
            get { return _wallArmies; }
            set { _wallArmies = value; }
        }

        /// <summary>
        /// Never null; each aid becomes its own tag 2 entry, and reading appends, so an empty list
        /// and an absent field look the same.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TroopDTO> _aids = new global::System.Collections.Generic.List<TroopDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"aids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TroopDTO> aids
        {
            get { return _aids; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Resource section of the report, holding one optional MarchFormationDTO.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReportSpyResourceDTO")]
    public class ReportSpyResourceDTO : global::ProtoBuf.IExtensible
    {
        public ReportSpyResourceDTO() { }

        private MarchFormationDTO _armies;
        /// <summary>
        /// Null when no formation was sent; nothing is written for it then.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarchFormationDTO armies
        {
            get { return _armies; }
            set { _armies = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
