/*
 * Describes one hospital message as it arrives: HospitalDead carries an id, a send time as both a
 * number and a preformatted string, a read flag, a list of HospitalDeadSoldier counts and a list
 * of string arguments. Each HospitalDeadSoldier pairs a total with a dead count. Optional scalars
 * fall back to their initializers when absent, so an unsent id or time string reads as empty and
 * an unsent number reads as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// A hospital message: for each army the soldiers sent and the soldiers that died. read is 1 once read.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HospitalDead")]
    public class HospitalDead : global::ProtoBuf.IExtensible
    {
        public HospitalDead() {}
        
        /// <summary>
        /// Initialized to "" to match DefaultValue, so an empty id is not written and reads back as
        /// "" rather than null.
        /// </summary>
        private string _id = "";
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// An int varint; a time of 0 cannot be told apart from an absent one.
        /// </summary>
        private int _sendtime = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"sendtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sendtime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }
        /// <summary>
        /// The text form of the time, carried separately; nothing here keeps it in step with
        /// sendtime.
        /// </summary>
        private string _sendtimestr = "";
        [ProtoMember(3, IsRequired = false, Name=@"sendtimestr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string sendtimestr
        {
            get { return _sendtimestr; }
            set { _sendtimestr = value; }
        }
        /// <summary>
        /// 0 means both unread and absent. Once set to 1, the field is written as tag byte 32
        /// ((4&lt;&lt;3)|0) followed by 1.
        /// </summary>
        private int _read = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"read", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int read
        {
            get { return _read; }
            set { _read = value; }
        }
        /// <summary>
        /// Get-only, so a read appends to this list, and the entries keep their wire order.
        /// </summary>
        private readonly List<HospitalDeadSoldier> _list = new List<HospitalDeadSoldier>();
        [ProtoMember(5, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<HospitalDeadSoldier> list
        {
            get { return _list; }
        }
        /// <summary>
        /// Free-form arguments of the message, stored as given and not parsed here.
        /// </summary>
        private readonly List<string> _arg = new List<string>();
        [ProtoMember(6, Name=@"arg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> arg
        {
            get { return _arg; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One army's row; list position is its only link to the army it describes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"HospitalDeadSoldier")]
    public class HospitalDeadSoldier : global::ProtoBuf.IExtensible
    {
        public HospitalDeadSoldier() {}
        
        /// <summary>
        /// all and dead are independent varints. Nothing here checks that dead ≤ all, so values of
        /// 10 and 3 read back exactly as 10 and 3.
        /// </summary>
        private int _all = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int all
        {
            get { return _all; }
            set { _all = value; }
        }
        private int _dead = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int dead
        {
            get { return _dead; }
            set { _dead = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
