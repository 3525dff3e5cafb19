/*
 * Returns an optional BattleStartDTO as protobuf field 1. A null battleStart is not written, and a
 * reader that receives no such field keeps it null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleStartResponse")]
    public class BattleStartResponse : global::ProtoBuf.IExtensible
    {
        public BattleStartResponse() { }

        private BattleStartDTO _battleStart;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battleStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleStartDTO battleStart
        {
            get { return _battleStart; }
            set { _battleStart = value; }
        }

        /// <summary>
        /// Unknown fields in the reply are kept in extensionObject rather than dropped, so they
        /// survive a read and re-write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
