/*
 * Models military alerts sent to the client. WarSituationInfo describes a march with attacker and
 * defencer lists of WarPlayer and an optional WarBuild target, together with two time values and
 * an assist flag. BuildSituationInfo describes an alliance building under attack, with its map
 * position, status, hp, a begin and end time, and its attackers. WarPlayer carries byte-array
 * nickname and alliance name fields and an optional Position, and WarBuild names the alliance and
 * its building list. Nested messages default to null and lists to empty, so check warBuild, pos
 * and allianceBuildList before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// One military alert: a march against a player or a building. last is the time left, in seconds.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WarSituationInfo")]
    public class WarSituationInfo : global::ProtoBuf.IExtensible
    {
        public WarSituationInfo() {}
        
        /// <summary>
        /// Raw-byte id of the alert, null when absent; nothing here decodes it.
        /// </summary>
        private byte[] _gfbID = null;
        [ProtoMember(1, IsRequired = false, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        /// <summary>
        /// An uninterpreted int code. 0 is the default and is left off the wire, so an alert whose
        /// type is 0 carries no field 2.
        /// </summary>
        private int _eventType = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }
        /// <summary>
        /// attacker and defencer are separate get-only lists filled in place on read. Either one
        /// may be empty, and only field numbers 3 and 4 keep them apart on the wire.
        /// </summary>
        private readonly List<WarPlayer> _attacker = new List<WarPlayer>();
        [ProtoMember(3, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WarPlayer> attacker
        {
            get { return _attacker; }
        }
        private readonly List<WarPlayer> _defencer = new List<WarPlayer>();
        [ProtoMember(4, Name=@"defencer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WarPlayer> defencer
        {
            get { return _defencer; }
        }
        /// <summary>
        /// Null unless the sender includes a target building; an unset target writes no field 5.
        /// </summary>
        private WarBuild _warBuild = null;
        [ProtoMember(5, IsRequired = false, Name=@"warBuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public WarBuild warBuild
        {
            get { return _warBuild; }
            set { _warBuild = value; }
        }
        /// <summary>
        /// Seconds as an int varint; 0 is both the default and unsent.
        /// </summary>
        private int _last = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
        /// <summary>
        /// A ratio such as last / all (30 / 120 = 0.25) needs a guard, because all reads as 0 when
        /// field 7 is absent, and nothing here checks that last ≤ all.
        /// </summary>
        private int _all = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int all
        {
            get { return _all; }
            set { _all = value; }
        }
        /// <summary>
        /// Written under field 8 (tag byte 64) as varint 1 only when true; false is the default and
        /// is omitted.
        /// </summary>
        private bool _canAssist = default(bool);
        [ProtoMember(8, IsRequired = false, Name=@"canAssist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool canAssist
        {
            get { return _canAssist; }
            set { _canAssist = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Alert about an alliance building under attack, with its hp window.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BuildSituationInfo")]
    public class BuildSituationInfo : global::ProtoBuf.IExtensible
    {
        public BuildSituationInfo() {}
        
        /// <summary>
        /// Same raw-byte id shape as WarSituationInfo.gfbID, and null when absent.
        /// </summary>
        private byte[] _gfbID = null;
        [ProtoMember(1, IsRequired = false, Name=@"gfbID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] gfbID
        {
            get { return _gfbID; }
            set { _gfbID = value; }
        }
        /// <summary>
        /// The building key as bytes; AskAllianceDepotRes has a field with the same name and type.
        /// </summary>
        private byte[] _sBuildKey = null;
        [ProtoMember(2, IsRequired = false, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        /// <summary>
        /// iBuildID, iX and iY all default to 0, so a building at tile (0, 0) sends neither
        /// coordinate and still reads back as (0, 0).
        /// </summary>
        private int _iBuildID = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private int _iX = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        /// <summary>
        /// Initialized to "" to match DefaultValue, so a missing name reads back as empty, never as
        /// null.
        /// </summary>
        private string _sAllianceName = "";
        [ProtoMember(6, IsRequired = false, Name=@"sAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string sAllianceName
        {
            get { return _sAllianceName; }
            set { _sAllianceName = value; }
        }
        /// <summary>
        /// A status code passed through as an int; 0 is the default and is omitted.
        /// </summary>
        private int _iBuildStatus = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildStatus
        {
            get { return _iBuildStatus; }
            set { _iBuildStatus = value; }
        }
        /// <summary>
        /// iIsHave and iIsRange are ints rather than bools, so any value, not just 0 or 1, survives
        /// a round trip. WarBuild repeats iIsHave as its field 3.
        /// </summary>
        private int _iIsHave = default(int);
        [ProtoMember(8, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private int _iIsRange = default(int);
        [ProtoMember(9, IsRequired = false, Name=@"iIsRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsRange
        {
            get { return _iIsRange; }
            set { _iIsRange = value; }
        }
        /// <summary>
        /// Current hp as an int varint; like the other numbers, it reads as 0 when absent, so 0 hp
        /// and a missing value look the same.
        /// </summary>
        private int _iHpNow = default(int);
        [ProtoMember(10, IsRequired = false, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iHpNow
        {
            get { return _iHpNow; }
            set { _iHpNow = value; }
        }
        /// <summary>
        /// iBeginTime and iEndTime are independent ints, and nothing here checks that the end
        /// follows the begin. A caller taking end minus begin gets 3600 for 1000 and 4600, and a
        /// negative result if the two are swapped.
        /// </summary>
        private int _iBeginTime = default(int);
        [ProtoMember(11, IsRequired = false, Name=@"iBeginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBeginTime
        {
            get { return _iBeginTime; }
            set { _iBeginTime = value; }
        }
        private int _iEndTime = default(int);
        [ProtoMember(12, IsRequired = false, Name=@"iEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iEndTime
        {
            get { return _iEndTime; }
            set { _iEndTime = value; }
        }
        /// <summary>
        /// The tag of field 13 still fits in one byte, 106 ((13&lt;&lt;3)|2), because field numbers
        /// up to 15 need only one tag byte.
        /// </summary>
        private readonly List<WarPlayer> _attacker = new List<WarPlayer>();
        [ProtoMember(13, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<WarPlayer> attacker
        {
            get { return _attacker; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A player in an alert; gid is his alliance id, empty without alliance.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WarPlayer")]
    public class WarPlayer : global::ProtoBuf.IExtensible
    {
        public WarPlayer() {}
        
        /// <summary>
        /// A long varint under field 1; a negative id would take ten bytes.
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
        /// nickname and gcname are raw bytes that are null when absent, while gid is a string.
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
        /// An int code that is 0 by default and omitted when 0.
        /// </summary>
        private int _icon = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// A missing gid reads back as "", never null, so test for an empty string rather than for
        /// null when deciding that a player has no alliance.
        /// </summary>
        private string _gid = "";
        [ProtoMember(4, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string gid
        {
            get { return _gid; }
            set { _gid = value; }
        }
        private byte[] _gcname = null;
        [ProtoMember(5, IsRequired = false, Name=@"gcname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] gcname
        {
            get { return _gcname; }
            set { _gcname = value; }
        }
        /// <summary>
        /// Null unless the sender includes a position; read x and y only after a null check.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The alliance building targeted by an alert.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WarBuild")]
    public class WarBuild : global::ProtoBuf.IExtensible
    {
        public WarBuild() {}
        
        /// <summary>
        /// The alliance name is bytes here, while BuildSituationInfo.sAllianceName is a string, so
        /// the two alerts carry the name in different types and it cannot be assigned directly from
        /// one to the other.
        /// </summary>
        private byte[] _allianceName = null;
        [ProtoMember(1, IsRequired = false, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }
        /// <summary>
        /// A nested AllianceBuildList message, null when absent; its contents follow that type's
        /// own contract.
        /// </summary>
        private AllianceBuildList _allianceBuildList = null;
        [ProtoMember(2, IsRequired = false, Name=@"allianceBuildList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public AllianceBuildList allianceBuildList
        {
            get { return _allianceBuildList; }
            set { _allianceBuildList = value; }
        }
        /// <summary>
        /// An int flag like BuildSituationInfo.iIsHave; 0 is the default and is not written.
        /// </summary>
        private int _iIsHave = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A map tile.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Position")]
    public class Position : global::ProtoBuf.IExtensible
    {
        public Position() {}
        
        /// <summary>
        /// x and y default to 0 and are omitted when 0, so tile (5, 0) writes only tag 8 followed
        /// by 5 and reads back with y equal to 0.
        /// </summary>
        private int _x = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// Lets a Position keep fields it does not declare, so they are written back when the
        /// enclosing WarPlayer is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
