/*
 * Holds per-frame EachFrameMsgDTO entries, a list of resource strings and an optional isSwop flag.
 * isSwop keeps a nullable backing field so the message can tell an unset flag from an explicit
 * false. isSwopSpecified, ShouldSerializeisSwop and ResetisSwop all work from that null state.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleMsgDTO")]
    public class BattleMsgDTO : global::ProtoBuf.IExtensible
    {
        public BattleMsgDTO() { }

        private readonly global::System.Collections.Generic.List<EachFrameMsgDTO> _msgDetail = new global::System.Collections.Generic.List<EachFrameMsgDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"msgDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EachFrameMsgDTO> msgDetail
        {
            get { return _msgDetail; }
        }

        private readonly global::System.Collections.Generic.List<string> _resources = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name = @"resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> resources
        {
            get { return _resources; }
        }

        private bool? _isSwop;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"isSwop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isSwop
        {
            // An unset flag reads as false, the same as an explicit false; only isSwopSpecified
            // shows the difference.
            get { return _isSwop ?? default(bool); }
            set { _isSwop = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool isSwopSpecified
        {
            get { return _isSwop != null; }
            // Setting true while the flag is unset stores the current value, false. Setting false
            // clears it to null, and any other call leaves it alone. Example: after isSwop = true,
            // setting isSwopSpecified = false resets it to null, and isSwop then reads false.
            set { if (value == (_isSwop == null)) _isSwop = value ? this.isSwop : null; }
        }
        /// <summary>
        /// protobuf-net finds this by name to decide whether to write field 3, so isSwop is written
        /// only once it has been assigned.
        /// </summary>
        private bool ShouldSerializeisSwop() { return isSwopSpecified; }
        private void ResetisSwop() { isSwopSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
