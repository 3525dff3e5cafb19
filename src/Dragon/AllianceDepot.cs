/*
 * Defines the protobuf-net messages for alliance warehouse stock. AllianceDepotOnceInfo holds one
 * member's uid, nickname bytes and a list of FinanceInfo amounts, and both replies embed it:
 * AskAllianceDepotRes as a repeated list next to a building key, and AskUserAllianceDepotRes as
 * one optional entry beside the daily figure. The field numbers, not the property names, identify
 * each value on the wire, so they must stay in step with the peer's schema. Each class keeps
 * undeclared fields in its extension object, so those fields survive being read and written again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// What one member has stored in the alliance warehouse.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceDepotOnceInfo")]
    public class AllianceDepotOnceInfo : global::ProtoBuf.IExtensible
    {
        public AllianceDepotOnceInfo() {}
        
        /// <summary>
        /// Field 1 is a plain varint, so uid 5 goes out as tag byte 8 ((1&lt;&lt;3)|0) followed by
        /// 5. The initializer and DefaultValue are both 0, so a zero uid is not written at all and
        /// reads back as 0.
        /// </summary>
        private long _uid = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Kept as raw bytes and null when absent; a null value is not written, and nothing here
        /// turns the bytes into text.
        /// </summary>
        private byte[] _nickname = null;
        [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        /// <summary>
        /// Get-only and created once, so deserialization adds entries to this same list. An empty
        /// list writes nothing, and each FinanceInfo goes out as its own field-3 entry.
        /// </summary>
        private readonly List<FinanceInfo> _info = new List<FinanceInfo>();
        [ProtoMember(3, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FinanceInfo> info
        {
            get { return _info; }
        }
        /// <summary>
        /// Store for fields the contract does not declare; the helper below creates it on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives protobuf-net the unknown-field store and creates it only when createIfMissing is
        /// true, so values sent by a newer peer are written back unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply carrying a list of member entries, tagged with the building key bytes of field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AskAllianceDepotRes")]
    public class AskAllianceDepotRes : global::ProtoBuf.IExtensible
    {
        public AskAllianceDepotRes() {}
        
        private byte[] _sBuildKey = null;
        [ProtoMember(1, IsRequired = false, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        /// <summary>
        /// Each AllianceDepotOnceInfo is a length-delimited field-2 entry with tag byte 18
        /// ((2&lt;&lt;3)|2), and the wire order follows the list order.
        /// </summary>
        private readonly List<AllianceDepotOnceInfo> _list = new List<AllianceDepotOnceInfo>();
        [ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<AllianceDepotOnceInfo> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The player's own stock in the warehouse and the amount he has already moved today.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AskUserAllianceDepotRes")]
    public class AskUserAllianceDepotRes : global::ProtoBuf.IExtensible
    {
        public AskUserAllianceDepotRes() {}
        
        /// <summary>
        /// Null when the reply carries no entry, so check it before reading uid or info.
        /// </summary>
        private AllianceDepotOnceInfo _info = null;
        [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AllianceDepotOnceInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// A long varint; 0 is both the default and unsent, so a reply without this field cannot be
        /// told apart from one holding 0.
        /// </summary>
        private long _daily = default(long);
        [ProtoMember(2, IsRequired = false, Name=@"daily", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long daily
        {
            get { return _daily; }
            set { _daily = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
