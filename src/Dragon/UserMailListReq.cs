/*
 * Declares the empty request for the system mail list; the message type alone carries its meaning,
 * and the only state it keeps is any unknown fields.
 */
using System;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// 请求系统邮件列表，应答UserMailListRes
    /// </summary>
    [Serializable, ProtoContract(Name = @"UserMailListReq")]
    public  class UserMailListReq : global::ProtoBuf.IExtensible
    {
        public UserMailListReq() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
