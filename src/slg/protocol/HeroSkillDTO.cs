/*
 * Pairs a skill id with its level as a protobuf-net message; FormationDetailDTO keeps a list of
 * these.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroSkillDTO")]
    public class HeroSkillDTO : global::ProtoBuf.IExtensible
    {
        public HeroSkillDTO() { }

        private int _id;
        /// <summary>
        /// Tag 1 with the varint wire type gives the key byte (1 &lt;&lt; 3) | 0 = 8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Required, so a level of 0 is still sent: one key byte and one value byte under tag 2.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
