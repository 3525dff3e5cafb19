/*
 * Asks for one alliance building's details by its key. The key is marked required and has no
 * DefaultValue, so the serializer always writes it, even as an empty byte array, and it is field 1
 * like the reply's key.
 */
using System;
using ProtoBuf;
namespace Dragon
{
    [Serializable, ProtoContract(Name = @"AllianceBuildInfoReq")]
    public  class AllianceBuildInfoReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildInfoReq() {}
        
        private byte[] _sBuildKey;
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
