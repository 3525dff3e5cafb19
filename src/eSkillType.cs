/// <summary>
/// Battle skill slot. BuildingUnitSkill reports NormalAtk as 0 and the others as 1.
/// </summary>
public enum eSkillType
{
	NormalAtk,
	NormalSkill,
	ActiveSkill,
}

/// <summary>
/// Skill handle type column of the skill tables. One value picks either a bullet handle or a damage
/// handle, so every value is distinct; 0 means no handle.
/// </summary>
public enum eSkillHandleType : short
{
	NormalBullet = 1,
	AtkNormalBullet,
	BulletUpdateDamage,
	BulletNoDamage,
	VerticalRiseBulletHandle,
	SelfExploding,
	SingleDamage,
	SectorDamage,
	SelfCenteredDamage,
	TargetCenteredDamage,
	RectangularDamage,
	TargetDirRectangularDamage,
	FarthestdisInSectorDamage,
	SuckBloodSingle,
	TargetCenterCure,
	AttackCureOwner,
	RecordDamageAndAttackTarget,
	SummonUnit,
}

/// <summary>
/// Buff handle type column of the skill tables; 0 means no buff handle.
/// </summary>
public enum eSkillBuffHandleType : short
{
	NormalTerritoryBuff = 1,
	OnlyOneTimeUnitBuff,
	AddBuffTotarget,
	AddBuffToOwner,
	SelfCenterAddBuff,
	TargetCenterAddBuff,
	TargetCenterAddBuffNoSelf,
	SummonBuff,
	ReLiveBuff,
}

/// <summary>
/// Trigger type column of the skill tables. None (0) is a skill on cooldown, not on a trigger.
/// </summary>
public enum eSkillTriggerType
{
	None = 0,
	Start,
	NormalAttack,
	Attack,
	AtkDone,
	SkillAtkDone,
	BeAtk,
	BeDamage,
	BeReflect,
	HpReduce,
	Death,
	ChangeTarget,
	EnemyComesFrom,
	BuffOverlay,
	BuffRemove,
	RoundStartTimeOrEnd,
}
