/*
 * Protobuf-net message pairing an optional AllianceSimpleDTO with an optional occupyPlayerName
 * string. Both are length-delimited and skipped on write when null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmallImperialOccupyDTO")]
    public class SmallImperialOccupyDTO : global::ProtoBuf.IExtensible
    {
        public SmallImperialOccupyDTO() { }

        private AllianceSimpleDTO _alliance;
        /// <summary>
        /// A null alliance is left out of the encoded bytes, so readers get null back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"alliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO alliance
        {
            get { return _alliance; }
            set { _alliance = value; }
        }

        private string _occupyPlayerName;
        /// <summary>
        /// Tag 2: an empty string is still written; only null is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"occupyPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string occupyPlayerName
        {
            get { return _occupyPlayerName; }
            set { _occupyPlayerName = value; }
        }

        /// <summary>
        /// Fields with unknown tags are kept here until the message is written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
