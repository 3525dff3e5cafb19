/*
 * Describes the building side of a PVP battle: a wall's HP as a double, up to two BattlePVPTower
 * entries and an aoe flag. Each BattlePVPTower holds a building id, an ammo amount and an attack
 * value, and is written as an embedded message inside BattlePVPBuilding. Either tower may be null
 * and is then left off the wire. wallHP, aoe and every tower field are required and always
 * written.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattlePVPBuilding")]
    public class BattlePVPBuilding : global::ProtoBuf.IExtensible
    {
        public BattlePVPBuilding() { }

        private double _wallHP;
        /// <summary>
        /// FixedSize writes the double as eight raw bytes, so 0.0 and 12345.6 take the same space.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"wallHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public double wallHP
        {
            get { return _wallHP; }
            set { _wallHP = value; }
        }

        private BattlePVPTower _tower1;
        /// <summary>
        /// tower1 and tower2 are separate optional fields 2 and 3 rather than a repeated field, so
        /// at most two towers fit in one message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"tower1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattlePVPTower tower1
        {
            get { return _tower1; }
            set { _tower1 = value; }
        }

        private BattlePVPTower _tower2;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tower2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattlePVPTower tower2
        {
            get { return _tower2; }
            set { _tower2 = value; }
        }

        private bool _aoe;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"aoe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool aoe
        {
            get { return _aoe; }
            set { _aoe = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// When used as tower1 or tower2, a tower is written as a nested message, and its three
    /// required fields are always present in it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattlePVPTower")]
    public class BattlePVPTower : global::ProtoBuf.IExtensible
    {
        public BattlePVPTower() { }

        private int _buildingId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private int _ammoAmount;
        /// <summary>
        /// ammoAmount uses a varint, so a negative amount would cost ten bytes, while small counts
        /// take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ammoAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ammoAmount
        {
            get { return _ammoAmount; }
            set { _ammoAmount = value; }
        }

        private double _atk;
        /// <summary>
        /// Like wallHP, atk is a fixed eight-byte double, whatever its value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"atk", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public double atk
        {
            get { return _atk; }
            set { _atk = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
