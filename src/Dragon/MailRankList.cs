/*
 * Models the ranking carried in a ranking mail: MailRankList holds a list of MailRankInfo rows,
 * each giving a rank number, a name and a score. The list keeps wire order. Because rank is a
 * separate field, this code does not tie a row's position in the list to its rank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// The ranking carried by a ranking mail.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MailRankList")]
    public class MailRankList : global::ProtoBuf.IExtensible
    {
        public MailRankList() {}
        
        /// <summary>
        /// Get-only and never null; an empty ranking writes nothing and reads back as an empty
        /// list.
        /// </summary>
        private readonly List<MailRankInfo> _tRank = new List<MailRankInfo>();
        [ProtoMember(1, Name=@"tRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MailRankInfo> tRank
        {
            get { return _tRank; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"MailRankInfo")]
    public class MailRankInfo : global::ProtoBuf.IExtensible
    {
        public MailRankInfo() {}
        
        /// <summary>
        /// The default 0 is not written, so a row with rank 0 carries no field 1.
        /// </summary>
        private int _rank = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// The name is a plain string here, unlike the byte-array nicknames in other messages; ""
        /// is the default and is not sent.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// An int varint; under TwosComplement a negative score takes ten bytes.
        /// </summary>
        private int _score = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
