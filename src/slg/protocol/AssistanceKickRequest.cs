/*
 * Defines a Protocol Buffers message, mapped through protobuf-net, that carries two 64-bit ids:
 * playerId at tag 1 and marchId at tag 2. Both are required, so protobuf-net writes them even when
 * they hold zero, and fields read from the wire that match no member are kept in the extension
 * store.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AssistanceKickRequest")]
    public class AssistanceKickRequest : global::ProtoBuf.IExtensible
    {
        private long _playerId;
        private long _marchId;
        private global::ProtoBuf.IExtension extensionObject;
        public AssistanceKickRequest() { }
        

        /// <summary>
        /// TwosComplement means a plain varint, so small positive ids take one or two bytes while a
        /// negative id such as -1 takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"playerId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"marchId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
