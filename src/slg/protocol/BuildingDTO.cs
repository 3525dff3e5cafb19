/*
 * Describes one building by id, type, level, grid position and BuildingState, as protobuf fields 1
 * to 5. The four ints are required, and state is optional. BuildingDTO is the element type of
 * BuildingCompletePush.building and BuildingListPush.buildings, so a change here alters both
 * pushes.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingDTO")]
    public class BuildingDTO : global::ProtoBuf.IExtensible
    {
        public BuildingDTO() { }

        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private int _level;
        /// <summary>
        /// level is required, so it is written even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _gridId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"gridId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridId
        {
            get { return _gridId; }
            set { _gridId = value; }
        }

        private BuildingState _state;
        /// <summary>
        /// state is sent as the varint of its underlying number, so renumbering BuildingState
        /// members changes what readers decode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BuildingState state
        {
            get { return _state; }
            set { _state = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
