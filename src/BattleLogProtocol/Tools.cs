/*
 * Defines protobuf-net contracts for a battle operation log. Each BattleOperationDTO records one
 * action as a frame number, unit id, skill id and an X/Y position, and a BattleOperation carries
 * an ordered list of them as repeated field 1. Both types implement IExtensible, so fields these
 * contracts do not know are kept in a lazily created extension object and survive a read-write
 * round trip.
 */
using System;
using BattleLogProtocol;
using ProtoBuf;
using UnityEngine;

namespace BattleLogProtocol
{
    [Serializable]
    [ProtoContract(Name = @"BattleOperationDTO")]
    public class BattleOperationDTO : IExtensible
    {
        private int _frame;
        /// <summary>
        /// Tags 1–5 are each field's wire identity, so renumbering or reusing one makes previously
        /// written logs decode into the wrong members. IsRequired makes the serializer always write
        /// the value, even when it is zero.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"frame", DataFormat = DataFormat.TwosComplement)]
        public int frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        private int _unitId;
        [ProtoMember(2, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
        public int unitId
        {
            get { return _unitId; }
            set { _unitId = value; }
        }

        private int _skillId;
        [ProtoMember(3, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }

        private double _posX;
        [ProtoMember(4, IsRequired = true, Name = @"posX", DataFormat = DataFormat.TwosComplement)]
        public double posX
        {
            get { return _posX; }
            set { _posX = value; }
        }

        private double _posY;
        [ProtoMember(5, IsRequired = true, Name = @"posY", DataFormat = DataFormat.TwosComplement)]
        public double posY
        {
            get { return _posY; }
            set { _posY = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation that protobuf-net calls to store unknown fields. With
        /// createIfMissing false, no extension object is allocated.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable]
    [ProtoContract(Name = @"BattleOperation")]
    public class BattleOperation : IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so the deserializer appends decoded items to
        /// this instance. Callers add or clear items through the getter rather than replacing the
        /// list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::BattleLogProtocol.BattleOperationDTO> _operations = new global::System.Collections.Generic.List<global::BattleLogProtocol.BattleOperationDTO>();
        [ProtoMember(1, Name = @"operations", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<global::BattleLogProtocol.BattleOperationDTO> operations
        {
            get { return _operations; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
