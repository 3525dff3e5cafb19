/*
 * Wraps an optional ImperialCityDTO as field 1. When city is null the field is skipped, and a
 * decoded instance then has city null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MilitaryImperialCityDTO")]
    public class MilitaryImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public MilitaryImperialCityDTO() { }

        private ImperialCityDTO _city;
        /// <summary>
        /// A nested message is written length-prefixed, so the whole ImperialCityDTO is encoded
        /// inside this one field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ImperialCityDTO city
        {
            get { return _city; }
            set { _city = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
