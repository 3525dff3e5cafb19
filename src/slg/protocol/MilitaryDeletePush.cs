/*
 * Tells the client that a military unit was deleted, as a protobuf-net message holding its ID
 * under tag 1 and an int type under tag 2.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>军队删除推送</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "MilitaryDeletePush")]
    public class MilitaryDeletePush : IExtensible
    {
        private long _militaryId;
        /// <summary>
        /// Marked IsRequired, so the tag is written even when the value is zero.
        /// </summary>
        private int _type;
        private IExtension extensionObject;

        /// <summary>
        ///   <para>军队ID</para>
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"militaryId", DataFormat = DataFormat.TwosComplement)]
        public long militaryId
        {
            get { return _militaryId; }
            set { _militaryId = value; }
        }

        /// <summary>
        ///   <para>军队类型</para>
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Creates the store for unrecognised fields only when asked, so those fields are emitted
        /// again when the message is serialized.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
