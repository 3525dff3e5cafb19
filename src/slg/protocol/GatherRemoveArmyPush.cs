/*
 * Carries a server push that removes a troop from a gather queue, as a protobuf-net message. It
 * holds the march ID of the joining troop, the march ID of the gather itself and a march type,
 * under fixed tags 1 to 3. All three are written as varints.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>实时推送从集结队列移除队伍</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "GatherRemoveArmyPush")]
    public class GatherRemoveArmyPush : IExtensible
    {
        /// <summary>
        /// Tag 1 holds the joining march and tag 2 the gather march. Both are 64-bit, so swapping
        /// the tag numbers would make readers of this contract take each ID for the other.
        /// </summary>
        private long _joinMarchId;
        private long _massMarchId;
        private int _type;
        private IExtension extensionObject;

        /// <summary>
        ///   <para>参与集结的march ID</para>
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"joinMarchId", DataFormat = DataFormat.TwosComplement)]
        public long joinMarchId
        {
            get { return _joinMarchId; }
            set { _joinMarchId = value; }
        }

        /// <summary>
        ///   <para>集结march ID</para>
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"massMarchId", DataFormat = DataFormat.TwosComplement)]
        public long massMarchId
        {
            get { return _massMarchId; }
            set { _massMarchId = value; }
        }

        /// <summary>
        ///   <para>出征类型</para>
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
