/*
 * Protobuf-net message wrapping one optional MarchFormationDTO, armies, under tag 1;
 * SmallImperialCityDTO holds a list of these.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TroopDTO")]
    public class TroopDTO : global::ProtoBuf.IExtensible
    {
        public TroopDTO() { }

        private MarchFormationDTO _armies;
        /// <summary>
        /// Written only when non-null, as a length-delimited nested message; readers get null when
        /// it is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"armies", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarchFormationDTO armies
        {
            get { return _armies; }
            set { _armies = value; }
        }

        /// <summary>
        /// Keeps unknown fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
