/*
 * Wraps two optional nested messages, cityInfo and occupy, and a required long occupyPower for
 * protobuf-net. Either nested message can be null after reading, independently of the other.
 * occupyPower is always written, even when it is 0.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapSmallImperialCityDTO")]
    public class MapSmallImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public MapSmallImperialCityDTO() { }

        private SmallImperialCityDTO _cityInfo;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SmallImperialCityDTO cityInfo
        {
            get { return _cityInfo; }
            set { _cityInfo = value; }
        }

        /// <summary>
        /// This is written length-prefixed as field 2, and only when it is non-null.
        /// </summary>
        private SmallImperialOccupyDTO _occupy;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"occupy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SmallImperialOccupyDTO occupy
        {
            get { return _occupy; }
            set { _occupy = value; }
        }

        /// <summary>
        /// This is a long twos-complement varint. Values up to 127 take one byte, and larger ones
        /// grow by one byte for every further seven bits, so 300 takes two bytes.
        /// </summary>
        private long _occupyPower;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"occupyPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long occupyPower
        {
            get { return _occupyPower; }
            set { _occupyPower = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
