/*
 * Returns a list of TroopDTO submessages at tag 1 together with three required scalars:
 * assistanceMax and assistanceCurrent as int32 and playerId as int64. The list has no setter, so
 * protobuf-net fills the instance created with the object on read, appending each repeated entry
 * in wire order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AssistanceListResponse")]
    public class AssistanceListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null: an empty list writes no tag-1 entries at all, and a reader then
        /// gets back an empty list rather than null.
        /// </summary>
        private readonly List<TroopDTO> _assistances = new List<TroopDTO>();

        public AssistanceListResponse() { }
        [global::ProtoBuf.ProtoMember(1, Name = @"assistances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TroopDTO> assistances
        {
            get { return _assistances; }
        }


        /// <summary>
        /// Required, so zero is still written; a negative int32 in TwosComplement form is
        /// sign-extended and takes ten bytes.
        /// </summary>
        private int _assistanceMax;
        [global::ProtoBuf.ProtoMember(2, Name = @"assistanceMax", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int assistanceMax
        {
            get { return _assistanceMax; }
            set { _assistanceMax = value; }
        }

        private int _assistanceCurrent;
        [global::ProtoBuf.ProtoMember(3, Name = @"assistanceCurrent", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int assistanceCurrent
        {
            get { return _assistanceCurrent; }
            set { _assistanceCurrent = value; }
        }

        private long _playerId;
        [global::ProtoBuf.ProtoMember(4, Name = @"playerId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
