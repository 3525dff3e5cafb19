/*
 * Declares two requests with no fields: one asks for the player's own warehouse stock and one
 * claims the daily interest. Their meaning lies wholly in the message type, so each serializes to
 * an empty body plus any unknown fields kept in its extension object.
 */
using System;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// 请求自己在联盟仓库的存量，应答AskUserAllianceDepotRes
    /// </summary>
    [Serializable, ProtoContract(Name = @"AskUserAllianceDepotReq")]
    public  class AskUserAllianceDepotReq : global::ProtoBuf.IExtensible
    {
        public AskUserAllianceDepotReq() {}

        /// <summary>
        /// Even with no declared fields, an incoming instance keeps unrecognised fields here and
        /// writes them back when serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 领取联盟仓库每日利息
    /// </summary>
    [Serializable, ProtoContract(Name = @"TakeAllianceDepotDailyReq")]
    public  class TakeAllianceDepotDailyReq : global::ProtoBuf.IExtensible
    {
        public TakeAllianceDepotDailyReq() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
