/*
 * Carries one optional position, target, as a protobuf-net message. It has the same field number
 * and type as the target in MapPlayerMigrateRequest, so bytes of one parse into the other's
 * target. A request's useItem would then land in the extension object.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapPlayerMigrateResponse")]
    public class MapPlayerMigrateResponse : global::ProtoBuf.IExtensible
    {
        public MapPlayerMigrateResponse() { }

        private PositionDTO _target;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO target
        {
            get { return _target; }
            set { _target = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
