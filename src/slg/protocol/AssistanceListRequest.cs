/*
 * A single required int64, playerId, at tag 1 makes up this message; protobuf-net writes it as a
 * plain varint even when it is zero, and unknown incoming fields survive in the extension store.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AssistanceListRequest")]
    public class AssistanceListRequest : global::ProtoBuf.IExtensible
    {
        private long _playerId;
        private global::ProtoBuf.IExtension extensionObject;
        public AssistanceListRequest() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"playerId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
