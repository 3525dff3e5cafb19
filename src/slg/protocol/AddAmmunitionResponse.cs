/*
 * Returns a single required int, bid, as protobuf field 1. It is always written, so a reader gets
 * 0 rather than an absent field when it was never set.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AddAmmunitionResponse")]
    public class AddAmmunitionResponse : global::ProtoBuf.IExtensible
    {
        public AddAmmunitionResponse() { }

        private int _bid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
