/*
 * Reports a march outcome in seven fields: a required int64 marchId, a required MarchType enum,
 * two required PositionDTO submessages attacker and defencer, a repeated FormationDTO list, a
 * required bool won and a repeated int64 list joinMarchs. Both lists are readonly and get-only, so
 * callers add to them and protobuf-net appends into them on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchResultPush")]
    public class MarchResultPush : global::ProtoBuf.IExtensible
    {
        private long _marchId;

        /// <summary>
        /// Written at tag 2 as the enum's numeric value in a plain varint; if never set it holds
        /// the enum's zero value.
        /// </summary>
        private MarchType _type;

        /// <summary>
        /// attacker and defencer both start null and are required submessages, so they need
        /// assigning before the message is serialized.
        /// </summary>
        private PositionDTO _attacker;

        private  PositionDTO _defencer;

        private readonly List<FormationDTO> _formations = new List<FormationDTO>();

        private bool _won;

        private readonly List<long> _joinMarchs = new List<long>();

        private global::ProtoBuf.IExtension extensionObject;

        public MarchResultPush() { }


        [global::ProtoBuf.ProtoMember(1, Name = @"marchId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"type", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MarchType type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name = @"attacker", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PositionDTO attacker
        {
            get { return _attacker; }
            set { _attacker = value; }
        }
        [global::ProtoBuf.ProtoMember(4, Name = @"defencer", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PositionDTO defencer
        {
            get { return _defencer; }
            set { _defencer = value; }
        }
        [global::ProtoBuf.ProtoMember(5, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FormationDTO> formations
        {
            get { return _formations; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"won", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool won
        {
            get { return _won; }
            set { _won = value; }
        }

        /// <summary>
        /// IsPacked is not set, so each id goes out with its own tag-7 key followed by a varint;
        /// three ids cost three keys rather than one length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"joinMarchs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> joinMarchs
        {
            get { return _joinMarchs; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
