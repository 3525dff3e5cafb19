/*
 * Protobuf-net message whose single field is a repeated list of TowerDTO under tag 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TowerPush")]
    public class TowerPush : global::ProtoBuf.IExtensible
    {
        public TowerPush() { }

        /// <summary>
        /// Readonly and getter-only: decoding adds items to this instance, so an empty push leaves
        /// an empty list rather than null, and decoding into a used object keeps its old towers.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TowerDTO> _towers = new global::System.Collections.Generic.List<TowerDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"towers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TowerDTO> towers
        {
            get { return _towers; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
