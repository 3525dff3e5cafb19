/*
 * Protobuf-net message wrapping one optional MilitarySmallImperialCityDTO under tag 1, written
 * length-delimited as a nested message.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmallImperialInfoResponse")]
    public class SmallImperialInfoResponse : global::ProtoBuf.IExtensible
    {
        public SmallImperialInfoResponse() { }

        private MilitarySmallImperialCityDTO _sminfo;
        /// <summary>
        /// A null sminfo is left out of the output, and a reader gets null back when the field is
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MilitarySmallImperialCityDTO sminfo
        {
            get { return _sminfo; }
            set { _sminfo = value; }
        }

        /// <summary>
        /// Stores unknown fields read from the wire so they can be written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
