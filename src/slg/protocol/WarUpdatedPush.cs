/*
 * Push of changed war state: lists of alliances, players, grids and marches at tags 1 to 4. These
 * are the same element types that WarSceneEnterResponse carries at tags 5 to 8.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WarUpdatedPush")]
    public class WarUpdatedPush : global::ProtoBuf.IExtensible
    {
        public WarUpdatedPush() { }

        /// <summary>
        /// The lists are read-only fields created with the object. A push that carries none of one
        /// kind leaves that list empty, never null, and reading adds to the existing list rather
        /// than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WarAllianceDTO> _alliances = new global::System.Collections.Generic.List<WarAllianceDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"alliances", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarAllianceDTO> alliances
        {
            get { return _alliances; }
        }

        private readonly global::System.Collections.Generic.List<WarPlayerDTO> _players = new global::System.Collections.Generic.List<WarPlayerDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarPlayerDTO> players
        {
            get { return _players; }
        }

        private readonly global::System.Collections.Generic.List<WarGridDTO> _grids = new global::System.Collections.Generic.List<WarGridDTO>();
        [global::ProtoBuf.ProtoMember(3, Name = @"grids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarGridDTO> grids
        {
            get { return _grids; }
        }

        private readonly global::System.Collections.Generic.List<WarMarchDTO> _marches = new global::System.Collections.Generic.List<WarMarchDTO>();
        [global::ProtoBuf.ProtoMember(4, Name = @"marches", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarMarchDTO> marches
        {
            get { return _marches; }
        }

        /// <summary>
        /// Starts null and is made by Extensible.GetExtensionObject only when createIfMissing is
        /// true. It holds fields whose tags this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
