/*
 * Carries a position and an item as one protobuf message, under field numbers 1 and 2. Both are
 * optional references, so whichever is left null is not written, and a reader that gets no such
 * field keeps it null.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActivityMonsterSummonRequest")]
    public class ActivityMonsterSummonRequest : global::ProtoBuf.IExtensible
    {
        public ActivityMonsterSummonRequest() { }

        private PositionDTO _position;
        /// <summary>
        /// Null is the declared default, so protobuf-net writes this embedded message only when a
        /// PositionDTO has been assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO position
        {
            get { return _position; }
            set { _position = value; }
        }

        private ItemDTO _item;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ItemDTO item
        {
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// Fields on the wire that this class does not declare are kept in extensionObject, so they
        /// survive a read and re-write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
