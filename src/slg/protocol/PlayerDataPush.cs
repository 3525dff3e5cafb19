/*
 * Pushes a single optional PlayerDTO in field 1. When player is null nothing is written, and the
 * receiver decodes a message whose player is null, so it must be checked before use.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerDataPush")]
    public class PlayerDataPush : global::ProtoBuf.IExtensible
    {
        public PlayerDataPush() { }

        private PlayerDTO _player;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PlayerDTO player
        {
            get { return _player; }
            set { _player = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
