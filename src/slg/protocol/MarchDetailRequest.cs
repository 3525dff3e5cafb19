/*
 * One required int64, marchId, at tag 1 is the whole message; it is written as a plain varint, so
 * zero still goes out and a negative id takes ten bytes, and unrecognised incoming fields are kept
 * in the extension store.
 */
using ProtoBuf;
using System;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchDetailRequest")]
    public class MarchDetailRequest : global::ProtoBuf.IExtensible
    {
        private long _marchId;
        private global::ProtoBuf.IExtension extensionObject;
        public MarchDetailRequest() { }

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
