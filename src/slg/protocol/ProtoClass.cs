/*
 * Defines protobuf-net message contracts for battle events: unit hit and position effects,
 * removing an effect on death, sounds, boss health, bullet spawn, firing start, bullet hits and
 * forced target locks. Each class pairs private backing fields with public properties, and the
 * ProtoMember numbers on those properties set the wire layout. Each class also implements
 * IExtensible, so fields with numbers it does not declare are kept in its extensionObject instead
 * of being lost. The classes share no state and need no call order; a serializer reads or fills
 * them property by property.
 */
namespace slg.protocol
{
    // 播放战斗Buff单位受击证状态 战斗服算受击动作时发
    [global::ProtoBuf.ProtoContract(Name = "PlayUnitHitEffectMsg")]
    [global::System.Serializable]
    public class PlayUnitHitEffectMsg : global::ProtoBuf.IExtensible
    {
        private int _unitId;
        private Position _fromPos;
        private string _effectName;

        /// <summary>
        /// Field number 1 is what identifies this value on the wire, so properties and Name strings
        /// can be renamed but numbers must not change. IsRequired makes the value be written even
        /// when it is 0. TwosComplement writes a plain varint, so a negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        /// <summary>
        /// The Default format writes the Position as a nested, length-prefixed message under field
        /// 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position fromPos
        {
            get { return _fromPos; }
            set { _fromPos = value; }
        }

        /// <summary>
        /// Written as length-prefixed UTF-8 text under field 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"effectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectName
        {
            get { return _effectName; }
            set { _effectName = value; }
        }

        /// <summary>
        /// Explicit IExtensible implementation. Extensible.GetExtensionObject creates storage in
        /// extensionObject only when createIfMissing is true; otherwise it returns whatever is
        /// already stored there.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Holds the raw data of undeclared fields so they can be written back out unchanged. It is
        /// passed by ref so the helper can assign it on first use.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
    }

    // 移除战斗Buff单位受击状态 即单位死亡时发给客户端取消受击状态特效
    [global::ProtoBuf.ProtoContract(Name = "RemoveBuffEffectInDeadMsg")]
    [global::System.Serializable]
    public class RemoveBuffEffectInDeadMsg : global::ProtoBuf.IExtensible
    {
        private int _unitId;
        private int _skillId;

        /// <summary>
        /// Both fields are required varints, so a message with unitId 5 and skillId 0 still writes
        /// the 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 播放战斗Buff单位位置上的特效，不根据单位的位置变化，特效会固定在当前单位的绝对位置
    [global::ProtoBuf.ProtoContract(Name = "PlayUnitPosEffectMsg")]
    [global::System.Serializable]
    public class PlayUnitPosEffectMsg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field numbers and types match PlayUnitHitEffectMsg, so the two messages produce
        /// identical bytes for the same values. A receiver can tell them apart only by which
        /// contract it decodes into.
        /// </summary>
        private int _unitId;
        private Position _fromPos;
        private string _effectName;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        /// <summary>
        /// Same nested Position encoding under field 2 as in PlayUnitHitEffectMsg.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position fromPos
        {
            get { return _fromPos; }
            set { _fromPos = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"effectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string effectName
        {
            get { return _effectName; }
            set { _effectName = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 播放音效
    [global::ProtoBuf.ProtoContract(Name = "AddSoundEffectMsg")]
    [global::System.Serializable]
    public class AddSoundEffectMsg : global::ProtoBuf.IExtensible
    {
        private int _soundId;

        /// <summary>
        /// The only field. For example, soundId 1 encodes as key byte 0x08 (field 1, varint)
        /// followed by 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"soundId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soundId
        {
            get { return _soundId; }
            set { _soundId = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // Boss血条
    [global::ProtoBuf.ProtoContract(Name = "RefreshBossHpMsg")]
    [global::System.Serializable]
    public class RefreshBossHpMsg : global::ProtoBuf.IExtensible
    {
        private long _currentLife;
        private long _maxLife;

        /// <summary>
        /// Longs are varints of up to ten bytes. For example, currentLife 300 is written as 0xAC
        /// 0x02 after its key: the low seven bits with the continuation bit set, then 300 shifted
        /// right by 7, which is 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"currentLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long currentLife
        {
            get { return _currentLife; }
            set { _currentLife = value; }
        }

        /// <summary>
        /// A separate required field, so the client receives both the current and the maximum value
        /// in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"maxLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long maxLife
        {
            get { return _maxLife; }
            set { _maxLife = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 添加子弹管理
    [global::ProtoBuf.ProtoContract(Name = "AddBulletObjMsg")]
    [global::System.Serializable]
    public class AddBulletObjMsg : global::ProtoBuf.IExtensible
    {
        private int _bulletId;
        private Position _startPos;
        private Position _startOffset;
        private Position _unitDir;
        private float _startHeight;
        private Position _endPos;
        private float _endHeight;
        private float _HitPointY;
        private float _AllTime;
        private int _targetId;
        private bool _isVerticalRise;
        private int _BulletConfigId;
        private int _ownerId;
        private int _ArmyVariety;

        /// <summary>
        /// All fourteen fields are required, so every bullet message carries all of them even when
        /// they are zero or false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bulletId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletId
        {
            get { return _bulletId; }
            set { _bulletId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"startPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position startPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"startOffset", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position startOffset
        {
            get { return _startOffset; }
            set { _startOffset = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"unitDir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position unitDir
        {
            get { return _unitDir; }
            set { _unitDir = value; }
        }

        /// <summary>
        /// FixedSize floats always take four bytes after a one-byte key. Fields 5, 7, 8 and 9
        /// together add twenty bytes of payload to each message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"startHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float startHeight
        {
            get { return _startHeight; }
            set { _startHeight = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Position endPos
        {
            get { return _endPos; }
            set { _endPos = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"endHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float endHeight
        {
            get { return _endHeight; }
            set { _endHeight = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"HitPointY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float HitPointY
        {
            get { return _HitPointY; }
            set { _HitPointY = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"AllTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float AllTime
        {
            get { return _AllTime; }
            set { _AllTime = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetId
        {
            get { return _targetId; }
            set { _targetId = value; }
        }

        /// <summary>
        /// A bool goes out as a varint 0 or 1, and because IsRequired is set, false is still
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"isVerticalRise", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isVerticalRise
        {
            get { return _isVerticalRise; }
            set { _isVerticalRise = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"BulletConfigId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BulletConfigId
        {
            get { return _BulletConfigId; }
            set { _BulletConfigId = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ownerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        /// <summary>
        /// Field numbers 1 to 15 fit in a one-byte key. Any field added here as number 16 or higher
        /// would need a two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"ArmyVariety", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ArmyVariety
        {
            get { return _ArmyVariety; }
            set { _ArmyVariety = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 射击开始
    [global::ProtoBuf.ProtoContract(Name = "PlayStartEffectMsg")]
    [global::System.Serializable]
    public class PlayStartEffectMsg : global::ProtoBuf.IExtensible
    {
        private int _ownerId;
        private int _bulletId;

        /// <summary>
        /// Field numbers are scoped to each contract, so ownerId is 1 here although it is 13 in
        /// AddBulletObjMsg. Values must be copied property by property, not byte by byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ownerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ownerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bulletId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletId
        {
            get { return _bulletId; }
            set { _bulletId = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 强制更新战斗PVP单位之间互锁状态
    [global::ProtoBuf.ProtoContract(Name = "SetMultTargetIdsMsg")]
    [global::System.Serializable]
    public class SetMultTargetIdsMsg : global::ProtoBuf.IExtensible
    {
        private int _unitId;
        /// <summary>
        /// Readonly and created with the object, so multTargetIds is never null. On a fresh
        /// instance it starts empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _multTargetIds = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        /// <summary>
        /// Not required, so an empty list writes nothing. Without packing, each id goes out as its
        /// own field-2 entry: for example, ids 7 and 9 become 0x10 0x07 0x10 0x09.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"multTargetIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> multTargetIds
        {
            // Getter only, so the serializer adds decoded ids into this existing list. Callers
            // likewise fill it with Add rather than assigning a new list. Reading into an instance
            // that already holds ids appends to them.
            get { return _multTargetIds; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }

    // 子弹击中
    [global::ProtoBuf.ProtoContract(Name = "TheBulletHitMsg")]
    [global::System.Serializable]
    public class TheBulletHitMsg : global::ProtoBuf.IExtensible
    {
        private int _bulletId;

        /// <summary>
        /// Carries just the bullet id as a required varint under field 1, so a hit message is the
        /// key byte plus a few id bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bulletId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bulletId
        {
            get { return _bulletId; }
            set { _bulletId = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private global::ProtoBuf.IExtension extensionObject;
    }
}
