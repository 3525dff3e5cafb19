/*
 * Wraps one march event, a march ID and a MarchEventType, as a protobuf-net message pushed to the
 * client.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>march event service 推送</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "MarchEventPush")]
    public class MarchEventPush : IExtensible
    {
        private long _marchId;
        private MarchEventType _event;
        private IExtension extensionObject;

        /// <summary>
        ///   <para>出征ID</para>
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"marchId", DataFormat = DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        /// <summary>
        ///   <para>出征事件枚举</para>
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"event", DataFormat = DataFormat.TwosComplement)]
        public MarchEventType @event
        {
            get { return _event; }
            set { _event = value; }
        }

        /// <summary>
        /// IExtensible is implemented explicitly, so the store for unknown fields can only be
        /// reached through the interface.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
