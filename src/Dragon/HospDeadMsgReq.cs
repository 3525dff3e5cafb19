/*
 * Holds the client requests for hospital messages: an empty one that asks for the list, and two
 * that name one message by its string id. The two id-carrying requests have the same shape, with
 * field 1 marked required, and differ only in message type, which alone tells the receiver whether
 * to mark the message read or delete it.
 */
using System;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// 请求医院伤兵信息列表
    /// </summary>
    [Serializable, ProtoContract(Name = @"HospDeadMsgReq")]
    public  class HospDeadMsgReq : global::ProtoBuf.IExtensible
    {
        public HospDeadMsgReq() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Marks one message as read; only the id goes over the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReadHospDeadMsgReq")]
    public  class ReadHospDeadMsgReq : global::ProtoBuf.IExtensible
    {
        public ReadHospDeadMsgReq() {}
        
        private string _id;
        /// <summary>
        /// IsRequired makes protobuf-net write field 1 even when it holds its default. There is no
        /// initializer, so the id starts as null rather than as an empty string.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as ReadHospDeadMsgReq; only the message type tells the receiver to delete the
    /// message instead of marking it read.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DelHospDeadMsgReq")]
    public  class DelHospDeadMsgReq : global::ProtoBuf.IExtensible
    {
        public DelHospDeadMsgReq() {}
        
        private string _id;
        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
