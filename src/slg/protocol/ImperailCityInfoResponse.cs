/*
 * Holds one optional submessage, cityInfo, of type MilitaryImperialCityDTO at tag 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ImperailCityInfoResponse")]
    public class ImperailCityInfoResponse : global::ProtoBuf.IExtensible
    {
        private MilitaryImperialCityDTO _cityInfo = null;

        /// <summary>
        /// Optional with a DefaultValue of null: when cityInfo is null nothing is written for tag
        /// 1, and a reader that sees no tag 1 leaves the property null, so callers must check it
        /// before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MilitaryImperialCityDTO cityInfo
        {
            get { return _cityInfo; }
            set { _cityInfo = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
