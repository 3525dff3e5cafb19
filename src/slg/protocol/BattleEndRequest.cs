/*
 * Pairs a required long battleId with an optional BattleEndDTO, as protobuf fields 1 and 2. The
 * nested DTO is written as an embedded message and is omitted when null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleEndRequest")]
    public class BattleEndRequest : global::ProtoBuf.IExtensible
    {
        public BattleEndRequest() { }

        private long _battleId;
        /// <summary>
        /// Because it is required, battleId is written even when it is 0, so a reader always finds
        /// field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleId
        {
            get { return _battleId; }
            set { _battleId = value; }
        }

        private BattleEndDTO _battleEnd;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"battleEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleEndDTO battleEnd
        {
            get { return _battleEnd; }
            set { _battleEnd = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
