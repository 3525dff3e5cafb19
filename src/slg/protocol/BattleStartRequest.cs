/*
 * Asks to start a battle against the monster at monsterIndex with the given FormationDTO list, as
 * protobuf fields 1 and 2.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleStartRequest")]
    public class BattleStartRequest : global::ProtoBuf.IExtensible
    {
        public BattleStartRequest() { }

        private int _monsterIndex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"monsterIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterIndex
        {
            get { return _monsterIndex; }
            set { _monsterIndex = value; }
        }

        /// <summary>
        /// The list is never null. An empty one is absent on the wire, and deserializing into a
        /// reused instance appends to the entries already there, so clear it before reading into it
        /// again.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormationDTO> _formations = new global::System.Collections.Generic.List<FormationDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDTO> formations
        {
            get { return _formations; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
