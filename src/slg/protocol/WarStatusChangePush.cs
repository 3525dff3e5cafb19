/*
 * Push of a changed war status and remaining count. WarSceneEnterResponse carries the same pair at
 * tags 2 and 3, but here it sits at tags 1 and 2, so the two messages are not interchangeable on
 * the wire.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarStatusChangePush")]
    public class WarStatusChangePush : global::ProtoBuf.IExtensible
    {
        public WarStatusChangePush() { }

        private WarStatus _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WarStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _remainCount;
        /// <summary>
        /// remainCount is required, so a count of 0 is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainCount
        {
            get { return _remainCount; }
            set { _remainCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
