/*
 * The only member is a repeated MarchDetailDTO list at tag 1. Each element goes out as its own
 * length-delimited submessage, and the get-only list is filled in place on read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GatherFormationResponse")]
    public class GatherFormationResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the object, so callers add to it directly; it cannot be replaced by another
        /// list.
        /// </summary>
        private readonly List<MarchDetailDTO> _marchList = new List<MarchDetailDTO>();

        public GatherFormationResponse() { }
        [global::ProtoBuf.ProtoMember(1, Name = @"marchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MarchDetailDTO> marchList
        {
            get { return _marchList; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
