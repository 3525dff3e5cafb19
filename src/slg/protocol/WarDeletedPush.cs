/*
 * Protobuf-net message listing removed items: a repeated long marchIds at tag 1 and a repeated
 * PositionDTO grids at tag 2. The two lists are independent; nothing here pairs an id with a grid
 * by index.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarDeletedPush")]
    public class WarDeletedPush : global::ProtoBuf.IExtensible
    {
        public WarDeletedPush() { }

        private readonly global::System.Collections.Generic.List<long> _marchIds = new global::System.Collections.Generic.List<long>();
        /// <summary>
        /// Not packed, so each long gets its own tag. The list is getter-only, so decoding appends
        /// and an absent field leaves an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"marchIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> marchIds
        {
            get { return _marchIds; }
        }

        private readonly global::System.Collections.Generic.List<PositionDTO> _grids = new global::System.Collections.Generic.List<PositionDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"grids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PositionDTO> grids
        {
            get { return _grids; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
