/*
 * Protobuf-net record of one resource building's state: buildingId, currentNum, lastReapTime and
 * speedUpEndTime, all required ints written as varints under tags 1 to 4. ResourceBuildingListPush
 * sends these as a list, and the reap and speed-up requests and responses refer to a building by
 * the same buildingId.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResourceBuildingDTO")]
    public class ResourceBuildingDTO : global::ProtoBuf.IExtensible
    {
        public ResourceBuildingDTO() { }

        private int _buildingId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        private int _currentNum;
        /// <summary>
        /// Plain varint; a currentNum of 128 takes two bytes, 80 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"currentNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int currentNum
        {
            get { return _currentNum; }
            set { _currentNum = value; }
        }

        private int _lastReapTime;
        /// <summary>
        /// Stored as a 32-bit int, so its range ends at 2147483647; its units are not set here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"lastReapTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastReapTime
        {
            get { return _lastReapTime; }
            set { _lastReapTime = value; }
        }

        private int _speedUpEndTime;
        /// <summary>
        /// Required, so zero is still sent; tag 4 gives key 0x20.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"speedUpEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speedUpEndTime
        {
            get { return _speedUpEndTime; }
            set { _speedUpEndTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
