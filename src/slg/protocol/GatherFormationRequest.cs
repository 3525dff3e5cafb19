/*
 * Carries a required int64 militaryId at tag 1 and a required int32 type at tag 2, both plain
 * varints written even when zero. type is a bare int, so the numbers it may take are not limited
 * by this class but by the code that builds and reads the message.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GatherFormationRequest")]
    public class GatherFormationRequest : global::ProtoBuf.IExtensible
    {
        private long _militaryId;
        private int _type;
        private global::ProtoBuf.IExtension extensionObject;
        public GatherFormationRequest() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"militaryId", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long militaryId
        {
            get { return _militaryId; }
            set { _militaryId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"type", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
