/*
 * Carries a request to move the city to another zone, giving the target zone id, a type code and
 * the x and y map coordinates. All four fields are marked required, so each one is written even
 * when it is 0.
 */
using System;
using ProtoBuf;
namespace Dragon
{
    /// <summary>
    /// 迁城到另一个服务器(zone)；坐标-1表示由服务器选位置
    /// </summary>
    [Serializable, ProtoContract(Name = @"MigrateMoveCityReq")]
    public  class MigrateMoveCityReq : global::ProtoBuf.IExtensible
    {
        public MigrateMoveCityReq() {}
        
        /// <summary>
        /// There is no initializer, so an unset zone starts at 0 and is still sent as 0.
        /// </summary>
        private int _iZoneID;
        [ProtoMember(1, IsRequired = true, Name=@"iZoneID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iZoneID
        {
            get { return _iZoneID; }
            set { _iZoneID = value; }
        }
        /// <summary>
        /// Passed through as given; nothing in this file checks its value.
        /// </summary>
        private int _iType;
        [ProtoMember(2, IsRequired = true, Name=@"iType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }
        /// <summary>
        /// Under TwosComplement, the -1 coordinate goes out as a ten-byte varint, while zone 12
        /// would take a single byte. Changing the DataFormat would change how the receiver decodes
        /// these values.
        /// </summary>
        private int _iX;
        [ProtoMember(3, IsRequired = true, Name=@"iX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iX
        {
            get { return _iX; }
            set { _iX = value; }
        }
        private int _iY;
        [ProtoMember(4, IsRequired = true, Name=@"iY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int iY
        {
            get { return _iY; }
            set { _iY = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
