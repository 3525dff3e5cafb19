/*
 * Carries a repeated list of MarchInfoDTO submessages at tag 1 and nothing else; the list is
 * created with the object, has no setter, and is appended to in wire order when protobuf-net reads
 * a message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarchInfoPush")]
    public class MarchInfoPush : global::ProtoBuf.IExtensible
    {
        private readonly List<MarchInfoDTO> _infos = new List<MarchInfoDTO>();

        public MarchInfoPush() { }
        [global::ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MarchInfoDTO> infos
        {
            get { return _infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
