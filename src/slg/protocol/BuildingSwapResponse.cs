/*
 * Answers a swap with the same two required ids, under the same field numbers as
 * BuildingSwapRequest, so both classes encode identical bytes for identical values.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingSwapResponse")]
    public class BuildingSwapResponse : global::ProtoBuf.IExtensible
    {
        public BuildingSwapResponse() { }

        private int _buildingIdFrom;
        /// <summary>
        /// Because the layouts match, either class can be deserialized from the other's bytes; the
        /// message type chosen by the caller is what distinguishes them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buildingIdFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingIdFrom
        {
            get { return _buildingIdFrom; }
            set { _buildingIdFrom = value; }
        }

        private int _buildingIdTo;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"buildingIdTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingIdTo
        {
            get { return _buildingIdTo; }
            set { _buildingIdTo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
