/*
 * Pushes a batch of map grids and a separate batch of MapShotPointDTO entries through
 * protobuf-net, each as a repeated field.
 */
namespace slg.protocol
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapGridListPush")]
    public class MapGridListPush : global::ProtoBuf.IExtensible
    {
        public MapGridListPush() { }

        /// <summary>
        /// Entries keep the order they were read in, and duplicates of the same grid are not
        /// merged, so a receiver sees both.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MapGridDTO> _mapGrids = new global::System.Collections.Generic.List<MapGridDTO>();
        [global::ProtoBuf.ProtoMember(1, Name = @"mapGrids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapGridDTO> mapGrids
        {
            get { return _mapGrids; }
        }

        /// <summary>
        /// Independent of mapGrids: a push may carry shot points with no grids, or grids with no
        /// shot points.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MapShotPointDTO> _shotPoints = new global::System.Collections.Generic.List<MapShotPointDTO>();
        [global::ProtoBuf.ProtoMember(2, Name = @"shotPoints", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MapShotPointDTO> shotPoints
        {
            get { return _shotPoints; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
