/*
 * Holds two protobuf-net types. GuidePush is a push message that carries at most one GuideDTO, and
 * GuideDTO has a required id and a required jump flag. The push nests the guide as a
 * length-delimited sub-message at tag 1, and a null guide is simply omitted.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuidePush")]
    public class GuidePush : global::ProtoBuf.IExtensible
    {
        public GuidePush() { }

        private GuideDTO _guide;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GuideDTO guide
        {
            get { return _guide; }
            set { _guide = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declared beside its wrapper but usable on its own. Both fields are always written, so a
    /// false jump still costs two bytes, a key and a value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GuideDTO")]
    public class GuideDTO : global::ProtoBuf.IExtensible
    {
        public GuideDTO() { }

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private bool _jump;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"jump", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool jump
        {
            get { return _jump; }
            set { _jump = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each of the two types keeps its own extension store, so unknown fields are held
        /// separately at each nesting level.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
