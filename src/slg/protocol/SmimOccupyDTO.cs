/*
 * Protobuf-net message with three optional strings under tags 1 to 3: wonderId, allianceName and
 * playerName. Each is written length-delimited and only when non-null. The extension object
 * retains fields with tags this class does not declare.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmimOccupyDTO")]
    public class SmimOccupyDTO : global::ProtoBuf.IExtensible
    {
        public SmimOccupyDTO() { }

        private string _wonderId;
        /// <summary>
        /// wonderId is a string here, unlike the long wonderId in SmallImperialCityDTO, so values
        /// cannot be moved between the two without a conversion.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"wonderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string wonderId
        {
            get { return _wonderId; }
            set { _wonderId = value; }
        }

        private string _allianceName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }

        private string _playerName;
        /// <summary>
        /// Empty strings are sent; only null is omitted, and on the reading side that cannot be
        /// told apart from a field that was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
