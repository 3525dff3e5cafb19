/*
 * Pushes the removal of a map grid, identified by one optional position, as a protobuf-net
 * message.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapGridRemovePush")]
    public class MapGridRemovePush : global::ProtoBuf.IExtensible
    {
        public MapGridRemovePush() { }

        private PositionDTO _position;
        /// <summary>
        /// Because no other field is declared, the message body is empty when position is null, and
        /// a reader then gets null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO position
        {
            get { return _position; }
            set { _position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
