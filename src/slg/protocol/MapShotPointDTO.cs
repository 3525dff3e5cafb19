/*
 * A three-field protobuf-net message: a required long id, an optional position named postion and
 * an optional state enum. The name postion is also the schema name, but only field number 2
 * identifies it on the wire. Renaming the C# property alone therefore leaves the binary format
 * unchanged.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapShotPointDTO")]
    public class MapShotPointDTO : global::ProtoBuf.IExtensible
    {
        public MapShotPointDTO() { }

        private long _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// This stays null when it is not sent.
        /// </summary>
        private PositionDTO _postion;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"postion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO postion
        {
            get { return _postion; }
            set { _postion = value; }
        }

        /// <summary>
        /// This is not required; when absent, it keeps the enum's zero value.
        /// </summary>
        private MapShotPointState _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapShotPointState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
