/*
 * Describes an alliance with a required long id, a required int icon and two optional strings,
 * name and shortName, as protobuf fields 1 to 4. The two ints are written even at zero, while the
 * strings are left out whenever they are null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceSimpleDTO")]
    public class AllianceSimpleDTO : global::ProtoBuf.IExtensible
    {
        public AllianceSimpleDTO() { }

        private long _id;
        /// <summary>
        /// The long id is a varint, so small positive ids stay short on the wire, while any
        /// negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        /// <summary>
        /// DefaultValue(null) tells protobuf-net that null is the unset state, so a null name is
        /// skipped and comes back null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _shortName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"shortName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        private int _icon;
        /// <summary>
        /// icon follows the optional strings in declaration order, but readers match it by its
        /// number 4, not by its position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
