/*
 * Protobuf-net message with three required int end-time fields, written as varints under tags 1, 2
 * and 3; the serializer reads them by tag, and undeclared fields go to the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerProtectPush")]
    public class PlayerProtectPush : global::ProtoBuf.IExtensible
    {
        public PlayerProtectPush() { }

        private int _bornProtectEndTime;
        /// <summary>
        /// Required, so a zero value is still sent: 0 under tag 1 is bytes 08 00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bornProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bornProtectEndTime
        {
            get { return _bornProtectEndTime; }
            set { _bornProtectEndTime = value; }
        }

        private int _atkProtectEndTime;
        /// <summary>
        /// Tag 2 uses key 0x10; a value of 300 becomes 10 AC 02, three bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"atkProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int atkProtectEndTime
        {
            get { return _atkProtectEndTime; }
            set { _atkProtectEndTime = value; }
        }

        private int _spyProtectEndTime;
        /// <summary>
        /// Tag 3 gives key 0x18; as with the other two, a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"spyProtectEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spyProtectEndTime
        {
            get { return _spyProtectEndTime; }
            set { _spyProtectEndTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
