/*
 * Answer to a march query: a single optional WarMarchFormDTO at tag 1, which stays null when the
 * message does not carry it. Fields with undeclared tags are kept in the extension object, so they
 * survive being written again.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarQueryMarchResponse")]
    public class WarQueryMarchResponse : global::ProtoBuf.IExtensible
    {
        public WarQueryMarchResponse() { }

        private WarMarchFormDTO _form;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"form", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public WarMarchFormDTO form
        {
            get { return _form; }
            set { _form = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
