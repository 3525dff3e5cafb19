/*
 * Reports a battle's outcome as protobuf fields 1 to 4: a required win flag, a required monster
 * index, an optional operations string and a repeated list of FormationDTO. The formations list is
 * created with the object and has no setter, so callers fill it with Add, and deserialization
 * appends to it.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleEndDTO")]
    public class BattleEndDTO : global::ProtoBuf.IExtensible
    {
        public BattleEndDTO() { }

        private bool _isWin;
        /// <summary>
        /// isWin is required, so a false value is written explicitly rather than left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isWin
        {
            get { return _isWin; }
            set { _isWin = value; }
        }

        private int _monsterIndex;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"monsterIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int monsterIndex
        {
            get { return _monsterIndex; }
            set { _monsterIndex = value; }
        }

        private string _operations;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"operations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        /// <summary>
        /// Each FormationDTO goes out as its own field-4 entry, and an empty list writes nothing.
        /// Reading into an instance that already holds items adds to them rather than replacing
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormationDTO> _formations = new global::System.Collections.Generic.List<FormationDTO>();
        [global::ProtoBuf.ProtoMember(4, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDTO> formations
        {
            get { return _formations; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
