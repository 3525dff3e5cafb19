/*
 * Declares three protobuf-net message contracts that nest one inside the other:
 * AllianceBuildInfoAck holds one building's scalar fields and a list of MarchUser entries, and
 * each MarchUser holds a list of BattleSoldier entries. Every field is keyed on the wire by its
 * ProtoMember number, not by its name, so changing a number breaks compatibility with data already
 * encoded. An optional field that is absent from the data keeps its initializer value. A value
 * equal to its DefaultValue is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// Details of one alliance building: its state and hp window, and the marches stationed in it.
    /// The hp moves linearly from iHpNow at iBeginTime towards its target at iEndTime.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildInfoAck")]
    public class AllianceBuildInfoAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The public parameterless constructor lets the serializer create an instance before it
        /// fills the fields.
        /// </summary>
        public AllianceBuildInfoAck() {}
        
        /// <summary>
        /// Kept as raw bytes rather than a string, so any text decoding is left to the code that
        /// reads it.
        /// </summary>
        private byte[] _sBuildKey = null;
        [ProtoMember(1, IsRequired = false, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private int _iBuildID = default(int);
        /// <summary>
        /// TwosComplement is the plain varint encoding, so a negative value takes ten bytes on the
        /// wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        /// <summary>
        /// Defaults to "" rather than null, so a reply without a name reads back as an empty
        /// string.
        /// </summary>
        private string _sAllianceName = "";
        [ProtoMember(3, IsRequired = false, Name=@"sAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string sAllianceName
        {
            get { return _sAllianceName; }
            set { _sAllianceName = value; }
        }
        private int _iBuildStatus = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildStatus
        {
            get { return _iBuildStatus; }
            set { _iBuildStatus = value; }
        }
        private int _iIsHave = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private int _iIsRange = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"iIsRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsRange
        {
            get { return _iIsRange; }
            set { _iIsRange = value; }
        }
        private int _iHpNow = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iHpNow
        {
            get { return _iHpNow; }
            set { _iHpNow = value; }
        }
        /// <summary>
        /// Both times are 32-bit signed ints, so a time value must fit in the int range.
        /// </summary>
        private int _iBeginTime = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"iBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }
        private int _iEndTime = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }
        private int _iVolumeNow = default(int);
        [ProtoMember(10, IsRequired = false, Name=@"iVolumeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iVolumeNow
        {
            get { return _iVolumeNow; }
            set { _iVolumeNow = value; }
        }
        private int _iVolumelimit = default(int);
        [ProtoMember(11, IsRequired = false, Name=@"iVolumelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iVolumelimit
        {
            get { return _iVolumelimit; }
            set { _iVolumelimit = value; }
        }
        /// <summary>
        /// A 64-bit id of the same kind as MarchUser.uid, so the two can be compared directly.
        /// </summary>
        private long _iCaptainUID = default(long);
        [ProtoMember(12, IsRequired = false, Name=@"iCaptainUID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long iCaptainUID
        {
            get { return _iCaptainUID; }
            set { _iCaptainUID = value; }
        }
        /// <summary>
        /// The list is readonly and has no setter: the serializer adds items to this existing list,
        /// so a reply with no marches leaves it empty and never null.
        /// </summary>
        private readonly List<MarchUser> _marchuserList = new List<MarchUser>();
        [ProtoMember(13, Name=@"marchuserList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<MarchUser> marchuserList
        {
            get { return _marchuserList; }
        }
        private int _position = default(int);
        [ProtoMember(14, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        /// <summary>
        /// Holds fields whose numbers are not declared here, so they survive when the message is
        /// decoded and encoded again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false, this can return null when no unknown field was stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A player taking part in a march or a building garrison, with his troops.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarchUser")]
    public class MarchUser : global::ProtoBuf.IExtensible
    {
        public MarchUser() {}
        
        private long _uid = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// Like sBuildKey, names arrive as undecoded bytes and are null when absent.
        /// </summary>
        private byte[] _nickname = null;
        [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private byte[] _gname = null;
        [ProtoMember(3, IsRequired = false, Name=@"gname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] gname
        {
            get { return _gname; }
            set { _gname = value; }
        }
        /// <summary>
        /// Repeated field 4, filled in place like marchuserList, one entry per army id with its
        /// count.
        /// </summary>
        private readonly List<BattleSoldier> _soldier = new List<BattleSoldier>();
        [ProtoMember(4, Name=@"soldier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BattleSoldier> soldier
        {
            get { return _soldier; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One army id with a count. Both default to 0 and are left off the wire when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattleSoldier")]
    public class BattleSoldier : global::ProtoBuf.IExtensible
    {
        public BattleSoldier() {}
        
        private int _armyID = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"armyID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int armyID
        {
            get { return _armyID; }
            set { _armyID = value; }
        }
        private int _armyNum = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"armyNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int armyNum
        {
            get { return _armyNum; }
            set { _armyNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
