/*
 * Pushes an icon change: an optional icon string in field 1 and a required nextIconTime long in
 * field 2. The two fields mirror icon and nextIconTime in PlayerDTO, though there they are
 * numbered 6 and 8.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerIconChangePush")]
    public class PlayerIconChangePush : global::ProtoBuf.IExtensible
    {
        public PlayerIconChangePush() { }

        private string _icon;
        /// <summary>
        /// A null icon is not sent and decodes as null, so a receiver cannot tell it apart from an
        /// icon that was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private long _nextIconTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nextIconTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long nextIconTime
        {
            get { return _nextIconTime; }
            set { _nextIconTime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
