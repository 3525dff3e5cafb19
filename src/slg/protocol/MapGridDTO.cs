/*
 * Describes one map grid cell for protobuf-net. It has an optional location and type, a required
 * long objId, and seven optional nested messages for player, resource, boss, alliance building,
 * imperial city, imperial resource and small imperial city content. Each nested slot is null by
 * default and skipped on the wire when null. A reader gets null for every slot the bytes do not
 * carry.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapGridDTO")]
    public class MapGridDTO : global::ProtoBuf.IExtensible
    {
        public MapGridDTO() { }

        private PositionDTO _location;
        /// <summary>
        /// A null location drops tag 1, so readers must check it before using coordinates.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO location
        {
            get { return _location; }
            set { _location = value; }
        }

        private MapGridType _type;
        /// <summary>
        /// Nothing in this class ties type to the nested slots; setting it does not fill or clear
        /// any of them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MapGridType type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _objId;
        /// <summary>
        /// This is the only required field, so every serialized grid carries objId, written even
        /// when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"objId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long objId
        {
            get { return _objId; }
            set { _objId = value; }
        }

        private MapPlayerGridDTO _player;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapPlayerGridDTO player
        {
            get { return _player; }
            set { _player = value; }
        }

        private MapResourceGridDTO _resource;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapResourceGridDTO resource
        {
            get { return _resource; }
            set { _resource = value; }
        }

        private MapBossGridDTO _boss;
        /// <summary>
        /// The boss slot holds a MapBossGridDTO, whose type and hp are tracked separately, so a
        /// grid may send a boss entry with only its configId.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapBossGridDTO boss
        {
            get { return _boss; }
            set { _boss = value; }
        }

        private MapAllianceBuildDTO _alliance;
        /// <summary>
        /// The alliance slot holds a MapAllianceBuildDTO, whose thirteen required scalars are all
        /// written whenever this slot is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"alliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapAllianceBuildDTO alliance
        {
            get { return _alliance; }
            set { _alliance = value; }
        }

        private MapImperialCityDTO _imperialCity;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"imperialCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapImperialCityDTO imperialCity
        {
            get { return _imperialCity; }
            set { _imperialCity = value; }
        }

        private MapImperialResourceDTO _imperialResource;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"imperialResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapImperialResourceDTO imperialResource
        {
            get { return _imperialResource; }
            set { _imperialResource = value; }
        }

        private MapSmallImperialCityDTO _smallImperialCity;
        /// <summary>
        /// Tag 10 with wire type 2 gives the key (10 &lt;&lt; 3) | 2 = 82, still a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"smallImperialCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MapSmallImperialCityDTO smallImperialCity
        {
            get { return _smallImperialCity; }
            set { _smallImperialCity = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags read into a grid are kept here, so re-serializing a received grid sends
        /// them on.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
