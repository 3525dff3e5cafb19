/*
 * Holds three int values, bid, oper and type, as protobuf fields 1 to 3. All three are marked
 * required, so each is written even when it is zero.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddAmmunitionRequest")]
    public class AddAmmunitionRequest : global::ProtoBuf.IExtensible
    {
        public AddAmmunitionRequest() { }

        private int _bid;
        /// <summary>
        /// TwosComplement writes a plain varint: 300 takes two bytes, but a negative such as -1 is
        /// sign-extended and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private int _oper;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int oper
        {
            get { return _oper; }
            set { _oper = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Fields that this class does not declare are stored in extensionObject, which is created
        /// on first need, so they are written back on re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
