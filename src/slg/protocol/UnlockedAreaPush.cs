/*
 * Protobuf-net message carrying a repeated list of int area ids under tag 1.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnlockedAreaPush")]
    public class UnlockedAreaPush : global::ProtoBuf.IExtensible
    {
        public UnlockedAreaPush() { }

        private readonly global::System.Collections.Generic.List<int> _areaId = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// The list is not packed, so each id is written with its own tag. Because the list is
        /// getter-only it is filled by appending, so it is empty, never null, when no ids arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> areaId
        {
            get { return _areaId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
