/*
 * Returns four required values, all written even at their defaults: an unsigned sessionId, two
 * signed longs, systime and timeZoneOffset, and a bool smallMap. The class only carries them; how
 * they are used is up to the receiver.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlatformLoginResponse")]
    public class PlatformLoginResponse : global::ProtoBuf.IExtensible
    {
        public PlatformLoginResponse() { }

        private ulong _sessionId;
        /// <summary>
        /// A ulong as a varint covers the full 64-bit range; values of 2^63 and above take ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sessionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        private long _systime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"systime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long systime
        {
            get { return _systime; }
            set { _systime = value; }
        }

        private long _timeZoneOffset;
        /// <summary>
        /// A signed long in plain varint form: a negative value such as -1 takes ten bytes instead
        /// of one, since TwosComplement is not zigzag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"timeZoneOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timeZoneOffset
        {
            get { return _timeZoneOffset; }
            set { _timeZoneOffset = value; }
        }

        private bool _smallMap;
        /// <summary>
        /// Encoded as varint 0 or 1, and sent even when false because the field is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"smallMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool smallMap
        {
            get { return _smallMap; }
            set { _smallMap = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
