/*
 * Carries the state of an imperial city as a protobuf-net message: a status enum, an optional
 * alliance, an optional king name and a required 64-bit nextTime. The reference members stay null
 * when the wire does not carry them, so readers must check them for null. The single IsRequired
 * member is written even when it is 0. Any unknown fields received are held in the extension
 * object, so they survive a re-serialize.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapImperialCityDTO")]
    public class MapImperialCityDTO : global::ProtoBuf.IExtensible
    {
        public MapImperialCityDTO() { }

        private ImperialCityStatus _status;
        /// <summary>
        /// This field is not required, so it may be left off the wire. When it is absent, the
        /// property keeps the enum's zero value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImperialCityStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        private AllianceSimpleDTO _alliance;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"alliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO alliance
        {
            get { return _alliance; }
            set { _alliance = value; }
        }

        private string _kingName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string kingName
        {
            get { return _kingName; }
            set { _kingName = value; }
        }

        private long _nextTime;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, so a reader always
        /// sees it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"nextTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nextTime
        {
            get { return _nextTime; }
            set { _nextTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
