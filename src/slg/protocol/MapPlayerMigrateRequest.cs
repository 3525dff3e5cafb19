/*
 * A two-field protobuf-net message with an optional target position and a required useItem flag.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapPlayerMigrateRequest")]
    public class MapPlayerMigrateRequest : global::ProtoBuf.IExtensible
    {
        public MapPlayerMigrateRequest() { }

        /// <summary>
        /// This stays null if the sender sets no target. The class puts no bounds on the position.
        /// </summary>
        private PositionDTO _target;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO target
        {
            get { return _target; }
            set { _target = value; }
        }

        private bool _useItem;
        /// <summary>
        /// It is required, so a false value is still written on the wire as field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"useItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool useItem
        {
            get { return _useItem; }
            set { _useItem = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
