/*
 * Wraps a FormationDTO with its level, color, skill list and additions for protobuf-net. The
 * nested formation is optional and may be null. Level and color are required integers written even
 * at zero, and the two lists are repeated fields filled in place during deserialization.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FormationDetailDTO")]
    public class FormationDetailDTO : global::ProtoBuf.IExtensible
    {
        public FormationDetailDTO() { }

        private FormationDTO _formation;
        /// <summary>
        /// A null formation leaves tag 1 out entirely, so readers must check for null before
        /// touching formation fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FormationDTO formation
        {
            get { return _formation; }
            set { _formation = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _color;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Each HeroSkillDTO is written as its own length-delimited entry under tag 4, so two
        /// skills with the same id stay two entries rather than being merged.
        /// </summary>
        private readonly global::System.Collections.Generic.List<HeroSkillDTO> _skillList = new global::System.Collections.Generic.List<HeroSkillDTO>();
        [global::ProtoBuf.ProtoMember(4, Name = @"skillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroSkillDTO> skillList
        {
            get { return _skillList; }
        }

        private readonly global::System.Collections.Generic.List<AdditionDTO> _additions = new global::System.Collections.Generic.List<AdditionDTO>();
        /// <summary>
        /// The same in-place rule applies as for the skill list: there is no setter, and reading
        /// into a reused instance adds to its current items.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"additions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AdditionDTO> additions
        {
            get { return _additions; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
