/*
 * Protobuf-net contracts for battle events: creating units and buildings, death, movement,
 * animation, HP, effects, buffs and the battle end. Each class maps its properties to numbered
 * protobuf fields through ProtoMember attributes. Each also keeps an IExtension slot, so fields
 * this code does not know survive a read and write. Every field is required except radius in
 * AddEffectToSceneMsg and rotateRate in SetUnitFastRotateMsg.
 */
using ProtoBuf;
using slg.protocol;

// 战斗录像消息：BattleMsgMgr 记录并发送，BattleRecord 回放时反序列化，BattleGroupMgr/BattleLogic 显示。

// 创建单位
[ProtoContract(Name = @"CreateUnitMsg")]
public class CreateUnitMsg : IExtensible
{
	/// <summary>
	/// Field numbers, not names, identify data on the wire. Renumbering a field stops existing
	/// records from being read.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	/// <summary>
	/// TwosComplement writes ints as plain varints, so a negative value takes ten bytes.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name = @"unitTeam", DataFormat = DataFormat.TwosComplement)]
	public int unitTeam { get; set; }
	[ProtoMember(3, IsRequired = true, Name = @"unitType", DataFormat = DataFormat.TwosComplement)]
	public int unitType { get; set; }
	[ProtoMember(4, IsRequired = true, Name = @"prefabRes")]
	public string prefabRes { get; set; }
	/// <summary>
	/// Position comes from slg.protocol and is embedded as a nested message.
	/// </summary>
	[ProtoMember(5, IsRequired = true, Name = @"position")]
	public Position position { get; set; }
	[ProtoMember(6, IsRequired = true, Name = @"formationId", DataFormat = DataFormat.TwosComplement)]
	public int formationId { get; set; }
	[ProtoMember(7, IsRequired = true, Name = @"formationNum", DataFormat = DataFormat.TwosComplement)]
	public int formationNum { get; set; }
	[ProtoMember(8, IsRequired = true, Name = @"color", DataFormat = DataFormat.TwosComplement)]
	public int color { get; set; }

	private IExtension extensionObject;
	/// <summary>
	/// Explicit interface member. Extensible.GetExtensionObject creates the extension store only
	/// when createIfMissing is true, so messages without unknown fields carry none.
	/// </summary>
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 创建城墙、塔
[ProtoContract(Name = @"CreateBuildingMsg")]
public class CreateBuildingMsg : IExtensible
{
	/// <summary>
	/// Buildings carry no type or formation fields, unlike CreateUnitMsg.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"unitTeam", DataFormat = DataFormat.TwosComplement)]
	public int unitTeam { get; set; }
	[ProtoMember(3, IsRequired = true, Name = @"prefabRes")]
	public string prefabRes { get; set; }
	[ProtoMember(4, IsRequired = true, Name = @"position")]
	public Position position { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 单位死亡
[ProtoContract(Name = @"UnitDeathMsg")]
public class UnitDeathMsg : IExtensible
{
	/// <summary>
	/// The unit is addressed by the unitId given in its create message.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 单位移动
[ProtoContract(Name = @"UnitMoveMsg")]
public class UnitMoveMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	/// <summary>
	/// A rotation also uses the Position message type.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name = @"rotate")]
	public Position rotate { get; set; }
	[ProtoMember(3, IsRequired = true, Name = @"position")]
	public Position position { get; set; }
	/// <summary>
	/// FixedSize makes floats four bytes on the wire.
	/// </summary>
	[ProtoMember(4, IsRequired = true, Name = @"height", DataFormat = DataFormat.FixedSize)]
	public float height { get; set; }
	[ProtoMember(5, IsRequired = true, Name = @"animStandMoveSpeed", DataFormat = DataFormat.FixedSize)]
	public float animStandMoveSpeed { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 切换动画
[ProtoContract(Name = @"ChangeAnimMsg")]
public class ChangeAnimMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"action", DataFormat = DataFormat.TwosComplement)]
	public int action { get; set; }
	[ProtoMember(3, IsRequired = true, Name = @"subState", DataFormat = DataFormat.TwosComplement)]
	public int subState { get; set; }
	/// <summary>
	/// A bool is written as a varint, 0 or 1.
	/// </summary>
	[ProtoMember(4, IsRequired = true, Name = @"frameRandom")]
	public bool frameRandom { get; set; }
	/// <summary>
	/// Target of the new animation, addressed by unit id.
	/// </summary>
	[ProtoMember(5, IsRequired = true, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
	public int targetId { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 设置单位HP
[ProtoContract(Name = @"SetUnitHpMsg")]
public class SetUnitHpMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	/// <summary>
	/// An absolute HP value and a float ratio travel together in one message.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name = @"remainLife", DataFormat = DataFormat.TwosComplement)]
	public int remainLife { get; set; }
	[ProtoMember(3, IsRequired = true, Name = @"remainLifeRate", DataFormat = DataFormat.FixedSize)]
	public float remainLifeRate { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 场景特效
[ProtoContract(Name = @"AddEffectToSceneMsg")]
public class AddEffectToSceneMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"fileName")]
	public string fileName { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"pos")]
	public Position pos { get; set; }
	/// <summary>
	/// A float, like the other timed values in these messages.
	/// </summary>
	[ProtoMember(3, IsRequired = true, Name = @"life", DataFormat = DataFormat.FixedSize)]
	public float life { get; set; }
	/// <summary>
	/// Optional: when absent from the data, it reads as 0.
	/// </summary>
	[ProtoMember(4, Name = @"radius", DataFormat = DataFormat.FixedSize)]
	public float radius { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 动画速率
[ProtoContract(Name = @"UpdateUnitAnimSpeedMsg")]
public class UpdateUnitAnimSpeedMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	/// <summary>
	/// A float; the field of the same name in SetUnitFastRotateMsg is a bool.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name = @"animSpeed", DataFormat = DataFormat.FixedSize)]
	public float animSpeed { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 旋转加速
[ProtoContract(Name = @"SetUnitFastRotateMsg")]
public class SetUnitFastRotateMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	/// <summary>
	/// A bool here, unlike the float animSpeed of UpdateUnitAnimSpeedMsg, so the two messages are
	/// not interchangeable.
	/// </summary>
	[ProtoMember(2, IsRequired = true, Name = @"animSpeed")]
	public bool animSpeed { get; set; }
	/// <summary>
	/// Optional: when absent from the data, it reads as 0.
	/// </summary>
	[ProtoMember(3, Name = @"rotateRate", DataFormat = DataFormat.TwosComplement)]
	public int rotateRate { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 被动技能触发
[ProtoContract(Name = @"PassiveSkillTriggerMsg")]
public class PassiveSkillTriggerMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
	public int skillId { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 添加buff特效
[ProtoContract(Name = @"AddBuffEffectMsg")]
public class AddBuffEffectMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
	public int buffId { get; set; }
	/// <summary>
	/// Spelled buffconfigId here and buffConfigId in RemoveBuffEffectMsg; only the field numbers
	/// matter on the wire.
	/// </summary>
	[ProtoMember(3, IsRequired = true, Name = @"buffconfigId", DataFormat = DataFormat.TwosComplement)]
	public int buffconfigId { get; set; }
	/// <summary>
	/// The effect is carried as a string.
	/// </summary>
	[ProtoMember(4, IsRequired = true, Name = @"effect")]
	public string effect { get; set; }
	[ProtoMember(5, IsRequired = true, Name = @"posType", DataFormat = DataFormat.TwosComplement)]
	public int posType { get; set; }
	/// <summary>
	/// A float sent along with the effect.
	/// </summary>
	[ProtoMember(6, IsRequired = true, Name = @"buffTime", DataFormat = DataFormat.FixedSize)]
	public float buffTime { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 移除buff特效
[ProtoContract(Name = @"RemoveBuffEffectMsg")]
public class RemoveBuffEffectMsg : IExtensible
{
	[ProtoMember(1, IsRequired = true, Name = @"unitId", DataFormat = DataFormat.TwosComplement)]
	public int unitId { get; set; }
	[ProtoMember(2, IsRequired = true, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
	public int buffId { get; set; }
	/// <summary>
	/// Field 3, the same number as the config id in AddBuffEffectMsg.
	/// </summary>
	[ProtoMember(3, IsRequired = true, Name = @"buffConfigId", DataFormat = DataFormat.TwosComplement)]
	public int buffConfigId { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

// 战斗结束
[ProtoContract(Name = @"BattleEndMsg")]
public class BattleEndMsg : IExtensible
{
	/// <summary>
	/// Required; this message's only field.
	/// </summary>
	[ProtoMember(1, IsRequired = true, Name = @"isWin")]
	public bool isWin { get; set; }

	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
