/*
 * Pushes a list of PlayerCount records as repeated field 1; the message holds nothing else.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerCountPush")]
    public class PlayerCountPush : global::ProtoBuf.IExtensible
    {
        public PlayerCountPush() { }

        /// <summary>
        /// Getter-only and never null. An empty list sends nothing, and decoding into a fresh
        /// object then gives an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PlayerCount> _counts = new global::System.Collections.Generic.List<PlayerCount>();
        [global::ProtoBuf.ProtoMember(1, Name = @"counts", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerCount> counts
        {
            get { return _counts; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
