/*
 * Declares two small messages: WarReport, which holds only a key as raw bytes, and SpyInfo, which
 * pairs a byte-array scout id with an int time stamp. Both leave an absent byte field as null, and
 * anything else the peer sends goes to the extension store.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    [Serializable, ProtoContract(Name = @"WarReport")]
    public class WarReport : global::ProtoBuf.IExtensible
    {
        public WarReport() {}
        
        /// <summary>
        /// Null when absent and not written then, so check it before using it as a lookup key.
        /// </summary>
        private byte[] _key = null;
        [ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] key
        {
            get { return _key; }
            set { _key = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A scouting result; time_stamp is when it was made.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SpyInfo")]
    public class SpyInfo : global::ProtoBuf.IExtensible
    {
        public SpyInfo() {}
        
        /// <summary>
        /// Kept as bytes; nothing here compares or decodes it.
        /// </summary>
        private byte[] _spy_id = null;
        [ProtoMember(1, IsRequired = false, Name=@"spy_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] spy_id
        {
            get { return _spy_id; }
            set { _spy_id = value; }
        }
        /// <summary>
        /// An int varint; 0 means either never set or an actual zero, and the two cannot be told
        /// apart.
        /// </summary>
        private int _time_stamp = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int time_stamp
        {
            get { return _time_stamp; }
            set { _time_stamp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
