namespace slg.protocol
{
    /// <summary>
    /// Query over a map area. All three positions are optional and omitted when null, so a receiver
    /// can see any combination of start, end and center.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapQueryRequest")]
    public class MapQueryRequest : global::ProtoBuf.IExtensible
    {
        public MapQueryRequest() { }

        private PositionDTO _start;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO start
        {
            get { return _start; }
            set { _start = value; }
        }

        private PositionDTO _end;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO end
        {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Field 3 is independent of fields 1 and 2. Setting center does not clear start or end.
        /// </summary>
        private PositionDTO _center;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"center", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PositionDTO center
        {
            get { return _center; }
            set { _center = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
