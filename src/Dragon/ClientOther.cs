/*
 * Message contracts for protobuf-net, each class mapping numbered wire fields onto plain
 * properties so the serializer can turn instances into bytes and back. Most types come in request
 * and acknowledgement or response pairs that share a byte-array key. Push types carry the same
 * nested payloads without a result. AllianceBuildPlusInfo, PBAllianceResourceInfo,
 * PBMemCollectInfo and PBContributeInfo are reused as nested members or list elements of the outer
 * messages. No state is shared between instances; each object holds its own field values and its
 * own store for unrecognised fields, and nothing here must be called in a set order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// A one-field message carrying a byte-array key; its name pairs it with
    /// AllianceBuildAttStatusAck below.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildAttStatusReq")]
    public  class AllianceBuildAttStatusReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds each object through this parameterless constructor before filling
        /// fields from the wire, so removing it or adding required arguments stops deserialization
        /// unless the contract is changed to skip constructors.
        /// </summary>
        public AllianceBuildAttStatusReq() {}
        
        private byte[] _sBuildKey;
        /// <summary>
        /// Field number 1 is the wire identity, and the property name is not. Renaming the property
        /// keeps compatibility, but renumbering breaks it with every peer. A 16-byte key is written
        /// as tag 0x0A, length 0x10, then the 16 bytes, for 18 bytes in all.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            // The getter and setter pass the array reference straight through, so bytes changed in
            // the caller's array after assignment are what gets serialized.
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare, so they
        /// survive a read-then-write round trip; it stays null until the serializer asks for it
        /// with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation; Extensible.GetExtensionObject allocates the store
        /// into extensionObject only when createIfMissing is true, otherwise it hands back the
        /// current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply holding a required result plus five optional integers; every optional integer starts
    /// at zero and is omitted from the output while it is zero.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildAttStatusAck")]
    public  class AllianceBuildAttStatusAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildAttStatusAck() {}
        
        private Result _result;
        /// <summary>
        /// Required, so field 1 is written on every serialization whatever its value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// The zero initializer and the DefaultValue attribute must agree. The serializer skips
        /// writing a value equal to the default, and a reader that finds the field absent leaves
        /// the initializer's zero in place. A receiver therefore cannot tell an explicit 0 from a
        /// missing field.
        /// </summary>
        private int _iArmyMax = default(int);
        /// <summary>
        /// TwosComplement is the plain varint form. For example, 300 encodes as 0xAC 0x02 after the
        /// tag, and any negative value takes ten bytes because it is sign-extended to 64 bits.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"iArmyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iArmyMax
        {
            get { return _iArmyMax; }
            set { _iArmyMax = value; }
        }
        private int _iBuildID = default(int);
        /// <summary>
        /// Optional field 3, same zero-omitting rule as field 2.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private int _iBuildStatus = default(int);
        /// <summary>
        /// Optional field 4; a status of 0 never reaches the wire and reads back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"iBuildStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildStatus
        {
            get { return _iBuildStatus; }
            set { _iBuildStatus = value; }
        }
        private int _iIsHave = default(int);
        /// <summary>
        /// Optional field 5, encoded as a varint like the other integers here.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"iIsHave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iIsHave
        {
            get { return _iIsHave; }
            set { _iIsHave = value; }
        }
        private int _iHpNow = default(int);
        /// <summary>
        /// Optional field 6; negative values cost ten bytes, while values from 0 to 127 cost one
        /// byte after the tag.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name=@"iHpNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iHpNow
        {
            get { return _iHpNow; }
            set { _iHpNow = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A deletion request identified only by the required byte-array key in field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildDelReq")]
    public  class AllianceBuildDelReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildDelReq() {}
        
        private byte[] _sBuildKey;
        /// <summary>
        /// Required key, written as a length-delimited byte field under number 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply carrying only the required result field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildDelAck")]
    public  class AllianceBuildDelAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildDelAck() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A request carrying two required byte-array keys, one under field 1 and the other under field
    /// 2.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildArmyBackReq")]
    public  class AllianceBuildArmyBackReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildArmyBackReq() {}
        
        private byte[] _sBuildKey;
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private byte[] _sMarchKey;
        /// <summary>
        /// Field 2 uses tag byte 0x12, that is (2 &lt;&lt; 3) | 2 for a length-delimited value,
        /// followed by the length and the key bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"sMarchKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sMarchKey
        {
            get { return _sMarchKey; }
            set { _sMarchKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply that echoes two optional keys after a required result; either key may come back
    /// null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildArmyBackAck")]
    public  class AllianceBuildArmyBackAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildArmyBackAck() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Null initializer plus DefaultValue(null) makes this key optional: a null key is not
        /// written, and a reader that finds field 2 absent leaves it null, so callers must check
        /// for null before using it.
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
        /// Optional field 3, following the same null-when-absent rule as sBuildKey.
        /// </summary>
        private byte[] _sMarchKey = null;
        [ProtoMember(3, IsRequired = false, Name=@"sMarchKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] sMarchKey
        {
            get { return _sMarchKey; }
            set { _sMarchKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Four required integers, with no initializers or DefaultValue attributes, so all four are
    /// written even when zero. It travels nested inside AllianceBuildPlusAck field 2 and
    /// AllianceBuildPlusPush field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildPlusInfo")]
    public  class AllianceBuildPlusInfo : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusInfo() {}
        
        private int _iRangeNow;
        /// <summary>
        /// Required varint field 1; unlike the optional integers above, a zero here is still put on
        /// the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"iRangeNow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeNow
        {
            get { return _iRangeNow; }
            set { _iRangeNow = value; }
        }
        private int _iRangeAll;
        /// <summary>
        /// Required field 2, encoded the same way as field 1.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"iRangeAll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeAll
        {
            get { return _iRangeAll; }
            set { _iRangeAll = value; }
        }
        private int _iRangeOn;
        /// <summary>
        /// Required field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"iRangeOn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iRangeOn
        {
            get { return _iRangeOn; }
            set { _iRangeOn = value; }
        }
        private int _iBuildID;
        /// <summary>
        /// Required field 4; here the build identifier is required, whereas
        /// AllianceBuildAttStatusAck carries its own iBuildID as optional.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// An element type made of a nested MarchUser value and four required integers; lists of it
    /// appear in AllianceResourceInfoRes and AllianceResourceInfoPush.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBMemCollectInfo")]
    public  class PBMemCollectInfo : global::ProtoBuf.IExtensible
    {
        public PBMemCollectInfo() {}
        
        private MarchUser _marchinfo;
        /// <summary>
        /// Field 1 holds a MarchUser value serialized by the serializer's handling of that type; as
        /// a nested value it is written as a length-delimited block under tag 0x0A.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"marchinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MarchUser marchinfo
        {
            get { return _marchinfo; }
            set { _marchinfo = value; }
        }
        private int _speed;
        /// <summary>
        /// Required varint field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        private int _current;
        /// <summary>
        /// Required varint field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int current
        {
            get { return _current; }
            set { _current = value; }
        }
        private int _load;
        /// <summary>
        /// Required varint field 4.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int load
        {
            get { return _load; }
            set { _load = value; }
        }
        private int _speedadd;
        /// <summary>
        /// Required varint field 5; all five members of this type are required, so each element on
        /// the wire carries every field.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"speedadd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedadd
        {
            get { return _speedadd; }
            set { _speedadd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A flat record of nine required fields, a byte-array key, a string and seven integers; it is
    /// the single nested payload of AllianceResourceInfoRes and AllianceResourceInfoPush.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBAllianceResourceInfo")]
    public  class PBAllianceResourceInfo : global::ProtoBuf.IExtensible
    {
        public PBAllianceResourceInfo() {}
        
        private byte[] _bkey;
        /// <summary>
        /// Byte-array key under field 1, written length-delimited with no text decoding.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"bkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] bkey
        {
            get { return _bkey; }
            set { _bkey = value; }
        }
        private int _bid;
        /// <summary>
        /// Required varint field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private string _alliancename;
        /// <summary>
        /// Strings are written as length-prefixed UTF-8, so a name of three two-byte characters
        /// occupies six bytes after its length byte.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"alliancename", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string alliancename
        {
            get { return _alliancename; }
            set { _alliancename = value; }
        }
        private int _limit;
        /// <summary>
        /// Required varint field 4.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        private int _last;
        /// <summary>
        /// Required varint field 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"last", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last
        {
            get { return _last; }
            set { _last = value; }
        }
        private int _collectvalue;
        /// <summary>
        /// Required varint field 6.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"collectvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int collectvalue
        {
            get { return _collectvalue; }
            set { _collectvalue = value; }
        }
        private int _load;
        /// <summary>
        /// Required varint field 7.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int load
        {
            get { return _load; }
            set { _load = value; }
        }
        private int _x;
        /// <summary>
        /// Coordinates go out as varints, so a negative x or y takes ten bytes each, while small
        /// positive values take one or two.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        /// <summary>
        /// Required varint field 9, paired with x in field 8.
        /// </summary>
        [ProtoMember(9, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// A request carrying one required byte-array key, the same field shape as the key inside
    /// PBAllianceResourceInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceResourceInfoReq")]
    public  class AllianceResourceInfoReq : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoReq() {}
        
        private byte[] _bkey;
        /// <summary>
        /// Required key under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"bkey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] bkey
        {
            get { return _bkey; }
            set { _bkey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A response combining a required result, one nested PBAllianceResourceInfo and a repeated
    /// list of PBMemCollectInfo entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceResourceInfoRes")]
    public  class AllianceResourceInfoRes : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private PBAllianceResourceInfo _resourcecollectinfo;
        /// <summary>
        /// Nested message under field 2, written as a length-delimited block containing
        /// PBAllianceResourceInfo's own nine fields.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"resourcecollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBAllianceResourceInfo resourcecollectinfo
        {
            get { return _resourcecollectinfo; }
            set { _resourcecollectinfo = value; }
        }
        /// <summary>
        /// The list is created once and exposed without a setter, so the serializer adds decoded
        /// entries to this existing instance. Deserializing into an object that already holds
        /// entries appends rather than replaces, and an absent field leaves an empty list, never
        /// null.
        /// </summary>
        private readonly List<PBMemCollectInfo> _memscollectinfo = new List<PBMemCollectInfo>();
        /// <summary>
        /// Repeated field 3 carries no IsRequired. Each element is written as its own field-3
        /// entry, so three members produce three separate length-delimited blocks, and an empty
        /// list writes nothing at all.
        /// </summary>
        [ProtoMember(3, Name=@"memscollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBMemCollectInfo> memscollectinfo
        {
            get { return _memscollectinfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same payload as AllianceResourceInfoRes but without a result, so the nested info sits at
    /// field 1 and the list at field 2. The two types are therefore not wire-compatible with each
    /// other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceResourceInfoPush")]
    public  class AllianceResourceInfoPush : global::ProtoBuf.IExtensible
    {
        public AllianceResourceInfoPush() {}
        
        private PBAllianceResourceInfo _resourcecollectinfo;
        /// <summary>
        /// Required nested message under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"resourcecollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PBAllianceResourceInfo resourcecollectinfo
        {
            get { return _resourcecollectinfo; }
            set { _resourcecollectinfo = value; }
        }
        /// <summary>
        /// Same append-on-read behaviour as the list in AllianceResourceInfoRes; clear it before
        /// reusing an instance for another message.
        /// </summary>
        private readonly List<PBMemCollectInfo> _memscollectinfo = new List<PBMemCollectInfo>();
        /// <summary>
        /// Repeated element entries under field 2, one length-delimited block per PBMemCollectInfo.
        /// </summary>
        [ProtoMember(2, Name=@"memscollectinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBMemCollectInfo> memscollectinfo
        {
            get { return _memscollectinfo; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// An element type with eight required fields; the name is carried as raw bytes and this class
    /// applies no text decoding. Lists of it are returned by ContributeRankRes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBContributeInfo")]
    public  class PBContributeInfo : global::ProtoBuf.IExtensible
    {
        public PBContributeInfo() {}
        
        private byte[] _name;
        /// <summary>
        /// Declared as byte[] rather than string, so the serializer copies the bytes as-is and any
        /// character decoding is left to whoever reads the property.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _uid;
        /// <summary>
        /// A 64-bit identifier as a varint: values up to 127 take one byte, larger ones up to ten,
        /// and negatives always ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _icon;
        /// <summary>
        /// Required varint field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _valueday;
        /// <summary>
        /// Required varint field 4.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"valueday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueday
        {
            get { return _valueday; }
            set { _valueday = value; }
        }
        private int _valueseason;
        /// <summary>
        /// Required varint field 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name=@"valueseason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueseason
        {
            get { return _valueseason; }
            set { _valueseason = value; }
        }
        private int _ranking;
        /// <summary>
        /// Required varint field 6.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }
        private int _postion;
        /// <summary>
        /// Required varint field 7.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name=@"postion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int postion
        {
            get { return _postion; }
            set { _postion = value; }
        }
        private int _battlevalue;
        /// <summary>
        /// Required varint field 8; all eight fields of this type are written for every list
        /// element.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name=@"battlevalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int battlevalue
        {
            get { return _battlevalue; }
            set { _battlevalue = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A request with no declared fields; it serializes to zero bytes unless unrecognised data was
    /// captured in its extension store.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ContributeRankReq")]
    public  class ContributeRankReq : global::ProtoBuf.IExtensible
    {
        public ContributeRankReq() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A response pairing a required result with a repeated list of PBContributeInfo entries.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ContributeRankRes")]
    public  class ContributeRankRes : global::ProtoBuf.IExtensible
    {
        public ContributeRankRes() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Read-only list filled in place by the serializer; entries are appended on read, and the
        /// list is empty rather than null when the field is absent.
        /// </summary>
        private readonly List<PBContributeInfo> _contributeinfolist = new List<PBContributeInfo>();
        /// <summary>
        /// Repeated field 2, one length-delimited block per contributor, with nothing written for
        /// an empty list.
        /// </summary>
        [ProtoMember(2, Name=@"contributeinfolist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<PBContributeInfo> contributeinfolist
        {
            get { return _contributeinfolist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Another field-less request, empty on the wire just like ContributeRankReq.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildPlusReq")]
    public  class AllianceBuildPlusReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusReq() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply holding a required result and a required nested AllianceBuildPlusInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildPlusAck")]
    public  class AllianceBuildPlusAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusAck() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private AllianceBuildPlusInfo _allianceBuildPlusInfo;
        /// <summary>
        /// Field 2 embeds AllianceBuildPlusInfo as a length-delimited block, and every one of its
        /// four integers is written inside it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"allianceBuildPlusInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllianceBuildPlusInfo allianceBuildPlusInfo
        {
            get { return _allianceBuildPlusInfo; }
            set { _allianceBuildPlusInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A request carrying a required byte-array key and two required integer coordinates.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildReBuildReq")]
    public  class AllianceBuildReBuildReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildReBuildReq() {}
        
        private byte[] _sBuildKey;
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private int _iX;
        /// <summary>
        /// Required varint field 2; negative coordinates take ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        /// <summary>
        /// Required varint field 3, paired with iX.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply carrying only the required result.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildReBuildAck")]
    public  class AllianceBuildReBuildAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildReBuildAck() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A request carrying one required byte-array key under field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildUpgradeReq")]
    public  class AllianceBuildUpgradeReq : global::ProtoBuf.IExtensible
    {
        public AllianceBuildUpgradeReq() {}
        
        private byte[] _sBuildKey;
        [ProtoMember(1, IsRequired = true, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A reply carrying only the required result.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildUpgradeAck")]
    public  class AllianceBuildUpgradeAck : global::ProtoBuf.IExtensible
    {
        public AllianceBuildUpgradeAck() {}
        
        private Result _result;
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Result result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Carries the same AllianceBuildPlusInfo payload as AllianceBuildPlusAck but at field 1 with
    /// no result, so the two are not interchangeable on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildPlusPush")]
    public  class AllianceBuildPlusPush : global::ProtoBuf.IExtensible
    {
        public AllianceBuildPlusPush() {}
        
        private AllianceBuildPlusInfo _allianceBuildPlusInfo;
        /// <summary>
        /// Required nested message under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"allianceBuildPlusInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllianceBuildPlusInfo allianceBuildPlusInfo
        {
            get { return _allianceBuildPlusInfo; }
            set { _allianceBuildPlusInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Seven required fields mixing strings, integers and one float. DataFormat, IExtension and
    /// IExtensible resolve through the file's using ProtoBuf directive to the same types the other
    /// classes name with global::ProtoBuf.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RechargeInfo")]
    public class RechargeInfo : global::ProtoBuf.IExtensible
    {
        public RechargeInfo() { }

        private string _productID;
        /// <summary>
        /// Required UTF-8 string under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"productID", DataFormat = DataFormat.Default)]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private int _status;
        /// <summary>
        /// Required varint field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _sys_type;
        /// <summary>
        /// Required varint field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"sys_type", DataFormat = DataFormat.TwosComplement)]
        public int sys_type
        {
            get { return _sys_type; }
            set { _sys_type = value; }
        }
        private string _sys_cfgid;
        /// <summary>
        /// Required string under field 4, length-prefixed UTF-8 like productID.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"sys_cfgid", DataFormat = DataFormat.Default)]
        public string sys_cfgid
        {
            get { return _sys_cfgid; }
            set { _sys_cfgid = value; }
        }
        private int _arg;
        /// <summary>
        /// Required varint field 5.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"arg", DataFormat = DataFormat.TwosComplement)]
        public int arg
        {
            get { return _arg; }
            set { _arg = value; }
        }
        private float _money;
        /// <summary>
        /// FixedSize on a float writes the 32-bit IEEE 754 value as exactly four little-endian
        /// bytes after tag 0x35, that is (6 &lt;&lt; 3) | 5. The size is the same for any value,
        /// unlike the varint fields.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"money", DataFormat = DataFormat.FixedSize)]
        public float money
        {
            get { return _money; }
            set { _money = value; }
        }
        private int _money_type;
        /// <summary>
        /// Required varint field 7.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"money_type", DataFormat = DataFormat.TwosComplement)]
        public int money_type
        {
            get { return _money_type; }
            set { _money_type = value; }
        }
        /// <summary>
        /// Per-instance store for unrecognised wire fields, used the same way as in the other
        /// classes.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Block-bodied form of the same explicit interface method; the store is allocated only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
