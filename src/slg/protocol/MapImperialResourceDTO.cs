/*
 * Describes an imperial resource point as a protobuf-net message: a required integer type, an
 * optional occupying alliance and a required marchAmount. The two int members are written as
 * twos-complement varints, even when they are 0. The occupier is written only when set, and it
 * reads back null from a message that lacks it, so code reading it must handle null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapImperialResourceDTO")]
    public class MapImperialResourceDTO : global::ProtoBuf.IExtensible
    {
        public MapImperialResourceDTO() { }

        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private AllianceSimpleDTO _occupier;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"occupier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public AllianceSimpleDTO occupier
        {
            get { return _occupier; }
            set { _occupier = value; }
        }

        private int _marchAmount;
        /// <summary>
        /// This is a twos-complement varint, so a negative count would take ten bytes on the wire,
        /// because int32 values are sign-extended to 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"marchAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int marchAmount
        {
            get { return _marchAmount; }
            set { _marchAmount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
