/*
 * Wraps a single required MapAllianceBuildDTO submessage, build, at tag 1. With no explicit
 * constructor, build stays null until assigned, and unknown fields read from the wire are kept in
 * the extension store.
 */
using ProtoBuf;
using System;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MilitaryBuildDTO")]
    public class MilitaryBuildDTO : global::ProtoBuf.IExtensible
    {

        private MapAllianceBuildDTO _build;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MapAllianceBuildDTO build
        {
            get { return _build; }
            set { _build = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
