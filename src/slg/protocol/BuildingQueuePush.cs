/*
 * Pushes BuildingQueueDTO entries as repeated protobuf field 1, each entry as its own embedded
 * message.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BuildingQueuePush")]
    public class BuildingQueuePush : global::ProtoBuf.IExtensible
    {
        public BuildingQueuePush() { }

        /// <summary>
        /// Entries go out in the order they were added. The list exists from construction, so
        /// callers never see null, and an empty list sends no field at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BuildingQueueDTO> _buildingQueues = new global::System.Collections.Generic.List<BuildingQueueDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"buildingQueues", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BuildingQueueDTO> buildingQueues
        {
            get { return _buildingQueues; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
