/*
 * Sends the starting state of a battle as two repeated fields: FormationDetailDTO entries in field
 * 1 and AdditionDTO entries in field 2.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleStartDTO")]
    public class BattleStartDTO : global::ProtoBuf.IExtensible
    {
        public BattleStartDTO() { }

        /// <summary>
        /// Both lists exist from construction and have no setter, so fill them with Add. Entries
        /// keep their list order on the wire, an empty list sends nothing, and deserializing
        /// appends to existing items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormationDetailDTO> _formations = new global::System.Collections.Generic.List<FormationDetailDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"formations", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormationDetailDTO> formations
        {
            get { return _formations; }
        }

        private readonly global::System.Collections.Generic.List<AdditionDTO> _addition = new global::System.Collections.Generic.List<AdditionDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"addition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AdditionDTO> addition
        {
            get { return _addition; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
