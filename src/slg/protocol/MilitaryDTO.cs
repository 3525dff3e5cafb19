/*
 * Combines a required MarchInfoDTO submessage, march, at tag 1 with an optional MarchAidDTO
 * submessage, defenderAid, at tag 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MilitaryDTO")]
    public class MilitaryDTO : global::ProtoBuf.IExtensible
    {

        private MarchInfoDTO _march;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"march", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarchInfoDTO march
        {
            get { return _march; }
            set { _march = value; }
        }
        
        /// <summary>
        /// Optional with a DefaultValue of null: leaving it null omits tag 2 from the output, and a
        /// message read without tag 2 yields null here, so readers must test for it before use.
        /// </summary>
        private MarchAidDTO _defenderAid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"defenderAid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarchAidDTO defenderAid
        {
            get { return _defenderAid; }
            set { _defenderAid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
