/*
 * Describes one red-point count as a protobuf-net message, made of a RedPointType and the number
 * paired with it. Both are written as varints on every serialize.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>红点包</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "RedPointDTO")]
    public class RedPointDTO : IExtensible
    {
        private RedPointType _type;
        /// <summary>
        /// Tag 2, encoded as a two's-complement varint, so a negative value takes ten bytes on the
        /// wire.
        /// </summary>
        private int _num;
        private IExtension extensionObject;

        /// <summary>
        ///   <para>类型</para>
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public RedPointType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        ///   <para>数字</para>
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// Returns the holder of unknown wire fields, creating it only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
