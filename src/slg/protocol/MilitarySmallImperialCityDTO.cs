/*
 * Wraps an optional SmallImperialCityDTO in field 1. It has the same shape as
 * MilitaryImperialCityDTO but a different nested type and property name, and a null value is not
 * written and reads back as null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MilitarySmallImperialCityDTO")]
    public class MilitarySmallImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public MilitarySmallImperialCityDTO() { }

        private SmallImperialCityDTO _cityInfo;
        /// <summary>
        /// Only the field number travels on the wire, so renaming cityInfo does not break decoding
        /// but changing 1 does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SmallImperialCityDTO cityInfo
        {
            get { return _cityInfo; }
            set { _cityInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
