/*
 * Same wire layout as the kick request: a required int64 playerId at tag 1 and a required int64
 * marchId at tag 2, both plain varints.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AssistanceKickResponse")]
    public class AssistanceKickResponse : global::ProtoBuf.IExtensible
    {
        private long _playerId;

        private long _marchId;

        /// <summary>
        /// Holds fields read from the wire that have no matching member, so re-serializing passes
        /// them on; protobuf-net creates it only when asked with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        public AssistanceKickResponse() { }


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
