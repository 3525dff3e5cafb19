/*
 * Holds one required int64, marchId, at tag 1. It is written as a plain varint even when zero, and
 * unknown fields on read are held in the extension store so they survive a round trip.
 */
using ProtoBuf;
using System;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchRemovePush")]
    public class MarchRemovePush : global::ProtoBuf.IExtensible
    {
        private long _marchId;
        private global::ProtoBuf.IExtension extensionObject;
        public MarchRemovePush() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"marchId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
