/*
 * Answer to entering a war scene: a battle id, a status, a remaining count, the ids of busy
 * heroes, and lists of alliances, players, grids and marches. The last four lists use the same
 * element types that WarUpdatedPush carries at tags 1 to 4; here they sit at tags 5 to 8. Each
 * list is created with the object and exposed only through a getter, so it is never null, and
 * protobuf-net fills it by adding elements while reading.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarSceneEnterResponse")]
    public class WarSceneEnterResponse : global::ProtoBuf.IExtensible
    {
        public WarSceneEnterResponse() { }

        private long _battleId;
        /// <summary>
        /// Required, so a battle id of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        private WarStatus _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WarStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        private int _remainCount;
        /// <summary>
        /// Like battleId, remainCount is required and goes on the wire even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"remainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainCount
        {
            get { return _remainCount; }
            set { _remainCount = value; }
        }

        private readonly global::System.Collections.Generic.List<int> _busyHeros = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Not marked packed, so each hero id is written as its own tag-4 varint; an empty list
        /// writes nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"busyHeros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> busyHeros
        {
            get { return _busyHeros; }
        }

        private readonly global::System.Collections.Generic.List<WarAllianceDTO> _alliances = new global::System.Collections.Generic.List<WarAllianceDTO>();
        [global::ProtoBuf.ProtoMember(5, Name = @"alliances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarAllianceDTO> alliances
        {
            get { return _alliances; }
        }

        private readonly global::System.Collections.Generic.List<WarPlayerDTO> _players = new global::System.Collections.Generic.List<WarPlayerDTO>();
        [global::ProtoBuf.ProtoMember(6, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarPlayerDTO> players
        {
            get { return _players; }
        }

        private readonly global::System.Collections.Generic.List<WarGridDTO> _grids = new global::System.Collections.Generic.List<WarGridDTO>();
        [global::ProtoBuf.ProtoMember(7, Name = @"grids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarGridDTO> grids
        {
            get { return _grids; }
        }

        private readonly global::System.Collections.Generic.List<WarMarchDTO> _marches = new global::System.Collections.Generic.List<WarMarchDTO>();
        [global::ProtoBuf.ProtoMember(8, Name = @"marches", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarMarchDTO> marches
        {
            get { return _marches; }
        }

        /// <summary>
        /// Starts null and is made by Extensible.GetExtensionObject only when createIfMissing is
        /// true. It holds fields whose tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
