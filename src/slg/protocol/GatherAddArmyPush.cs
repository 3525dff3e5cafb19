/*
 * Carries a server push that adds a troop to a gather queue, as a protobuf-net message holding the
 * troop data, its march ID, a march type and a march state. Each value sits in a private field
 * behind a plain property. The ProtoMember tag numbers, not the order of the properties, fix the
 * wire layout. Unknown fields read from the wire are kept in extensionObject, so they are written
 * out again on re-serialize.
 */
using System;
using ProtoBuf;

namespace slg.protocol
{
    /// <summary>
    ///   <para>实时推送添加队伍到集结队列</para>
    /// </summary>
    [Serializable]
    [ProtoContract(Name = "GatherAddArmyPush")]
    public class GatherAddArmyPush : IExtensible
    {
        /// <summary>
        /// Written under tag 1 as a length-prefixed embedded TroopDTO message.
        /// </summary>
        private TroopDTO _marhPlayer;
        private long _marchId;
        private int _type;
        /// <summary>
        /// The enum goes out as its integer value in a varint. IsRequired makes the field written
        /// even when it holds the default value.
        /// </summary>
        private MarchState _state;
        private IExtension extensionObject;

        /// <summary>
        ///   <para>出征军队</para>
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"marhPlayer", DataFormat = DataFormat.Default)]
        public TroopDTO marhPlayer
        {
            get { return _marhPlayer; }
            set { _marhPlayer = value; }
        }

        /// <summary>
        ///   <para>出征ID</para>
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"marchId", DataFormat = DataFormat.TwosComplement)]
        public long marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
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

        /// <summary>
        ///   <para>部队状态</para>
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        public MarchState state
        {
            get { return _state; }
            set { _state = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
