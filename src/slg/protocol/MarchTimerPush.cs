/*
 * Pairs a required int64 marchId at tag 1 with a required MarchTimerDTO submessage, timer, at tag
 * 2.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchTimerPush")]
    public class MarchTimerPush : global::ProtoBuf.IExtensible
    {
        private long _marchId;

        /// <summary>
        /// Left null by the empty constructor, so the sender must assign a timer before
        /// serializing; the id has a zero default to fall back on, but the submessage has none.
        /// </summary>
        private MarchTimerDTO _timer;

        private global::ProtoBuf.IExtension extensionObject;

        public MarchTimerPush() { }


        [global::ProtoBuf.ProtoMember(1, Name = @"marchId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"timer", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarchTimerDTO timer
        {
            get { return _timer; }
            set { _timer = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
