/*
 * One map entry of an alliance building, with its key, id and coordinates, encoded by
 * protobuf-net.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// One alliance building on the map; a negative coordinate marks it destroyed.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceBuildList")]
    public class AllianceBuildList : global::ProtoBuf.IExtensible
    {
        public AllianceBuildList() {}
        
        private byte[] _sBuildKey = null;
        [ProtoMember(1, IsRequired = false, Name=@"sBuildKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public byte[] sBuildKey
        {
            get { return _sBuildKey; }
            set { _sBuildKey = value; }
        }
        private int _iBuildID = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"iBuildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iBuildID
        {
            get { return _iBuildID; }
            set { _iBuildID = value; }
        }
        private int _iX = default(int);
        /// <summary>
        /// A coordinate of 0 equals the DefaultValue and is not written, so a 0 coordinate and an
        /// absent one both read back as 0. A negative coordinate such as -1 is encoded as a
        /// ten-byte varint.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        /// <summary>
        /// Keeps fields with undeclared numbers, so they are written again when this entry is
        /// re-encoded.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
