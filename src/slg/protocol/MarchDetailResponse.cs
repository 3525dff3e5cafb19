/*
 * Pairs a required int64 marchId at tag 1 with a required MarchDetailDTO submessage, detail, at
 * tag 2.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchDetailResponse")]
    public class MarchDetailResponse : global::ProtoBuf.IExtensible
    {
        private long _marchId;

        /// <summary>
        /// Starts null; unlike the id there is no zero value to fall back on, so detail must be
        /// assigned before serializing, since a null reference has nothing to encode for tag 2.
        /// </summary>
        private MarchDetailDTO _detail = null;
        private global::ProtoBuf.IExtension extensionObject;
        public MarchDetailResponse() { }


        [global::ProtoBuf.ProtoMember(1, Name = @"marchId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"detail", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarchDetailDTO detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
