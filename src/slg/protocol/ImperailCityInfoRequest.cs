/*
 * Carries two required booleans, isNeedAmy at tag 1 and isNeedMilityPush at tag 2. Each is encoded
 * as a one-byte varint, 0 or 1, and because both are required a false value is still put on the
 * wire rather than left out.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ImperailCityInfoRequest")]
    public class ImperailCityInfoRequest : global::ProtoBuf.IExtensible
    {
        private bool _isNeedAmy;
        private bool _isNeedMilityPush;
        private global::ProtoBuf.IExtension extensionObject;
        public ImperailCityInfoRequest() { }

        [global::ProtoBuf.ProtoMember(1, Name = @"isNeedAmy", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNeedAmy
        {
            get { return _isNeedAmy; }
            set { _isNeedAmy = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"isNeedMilityPush", IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isNeedMilityPush
        {
            get { return _isNeedMilityPush; }
            set { _isNeedMilityPush = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
