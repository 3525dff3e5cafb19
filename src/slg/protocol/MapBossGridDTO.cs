/*
 * Describes a boss on a map grid for protobuf-net: a required configId plus optional type and hp
 * fields that track whether they were ever set. Each optional value sits in a nullable field. Its
 * Specified property and ShouldSerialize method let protobuf-net write it only when it holds a
 * value.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapBossGridDTO")]
    public class MapBossGridDTO : global::ProtoBuf.IExtensible
    {
        public MapBossGridDTO() { }

        private int _configId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"configId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int configId
        {
            get { return _configId; }
            set { _configId = value; }
        }

        /// <summary>
        /// Reading type while it is unset returns 0, and assigning any value, 0 included, marks it
        /// set. A fresh object reports typeSpecified as false, but after type = 0 it reports true
        /// and 0 is written.
        /// </summary>
        private int? _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Setting true on an unset field stores 0, and setting false clears it. Setting the
            // state it already has leaves the value alone.
            set { if (value == (_type == null)) _type = value ? this.type : null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        private long? _hp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hp
        {
            get { return _hp ?? default(long); }
            set { _hp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hpSpecified
        {
            get { return _hp != null; }
            set { if (value == (_hp == null)) _hp = value ? this.hp : null; }
        }
        private bool ShouldSerializehp() { return hpSpecified; }
        private void Resethp() { hpSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
