/// <summary>
/// Fires a normal-attack bullet that carries the skill's own damage, area and target, plus the
/// owner's trigger-skill data for three trigger types. AtkDone supplies a buff and extra damage,
/// rate and area. SkillAtkDone supplies a second buff. BuffOverlay supplies a separate set of extra
/// damage, rate and area. All of it is read from the owner's SkillMgr before the bullet is built,
/// then packed into one BulletAttribute and handed to ShootBullet.
/// </summary>
public class AtkNormalBullet : SkillBulletHandleBase
{
	public AtkNormalBullet ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		// Each trigger type is queried separately for its buff id, rate and level. The AtkDone
		// trio fills buffID, buffRate and heroSkillLevel, and the SkillAtkDone trio fills the
		// otherSkill fields.
		int AttackBuffId = skill.owner.SkillMgr.GetTriggerSkill(eSkillTriggerType.AtkDone);
		double AttributeBuffRate = skill.owner.SkillMgr.GetTriggerSkillBuffRate(eSkillTriggerType.AtkDone);
		int AttributeHeroSkillLevel = skill.owner.SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.AtkDone);

		int SkillBuffId = skill.owner.SkillMgr.GetTriggerSkill(eSkillTriggerType.SkillAtkDone);
		double SkillBuffRate = skill.owner.SkillMgr.GetTriggerSkillBuffRate(eSkillTriggerType.SkillAtkDone);
		int SkillHeroSkillLevel = skill.owner.SkillMgr.GetTriggerSkillLevel(eSkillTriggerType.SkillAtkDone);

		double ExtraDamage;
		ExtraDamage = skill.owner.SkillMgr.GetTriggerSkillDamage(eSkillTriggerType.AtkDone);
		float ExtraArea = skill.owner.SkillMgr.GetTriggerSkillArea(eSkillTriggerType.AtkDone);
		double ExtraDamageRate = skill.owner.SkillMgr.GetTriggerSkillDamageRate(eSkillTriggerType.AtkDone);


		// BuffOverlay values go into the skillExtra fields, kept apart from the AtkDone extras
		// above.
		double skillExtraDamage = skill.owner.SkillMgr.GetTriggerSkillDamage(eSkillTriggerType.BuffOverlay);
		double skillExtraDamageRate = skill.owner.SkillMgr.GetTriggerSkillDamageRate(eSkillTriggerType.BuffOverlay);
		float skillExtraArea = skill.owner.SkillMgr.GetTriggerSkillArea(eSkillTriggerType.BuffOverlay);

		// shootType is 0 here, where the other bullet handlers use 1, and ownerSkillBuffRate takes
		// skill.DamageRate rather than BuffAddRite().
		BulletAttribute bulletAtt = new BulletAttribute (){ 
			bulletConfigId = skill.BulletId, 
			damage = skill.Damage, 
			DamageRate = skill.DamageRate, 
			hitArea = skill.Area, 
			targetId = skill.targetUnitId, 
			targetPos = skill.targetPos,

			targetType = skill.TargetType, 
			shootType = 0,
			startPos = skill.owner.Position, 
			multiCountNumTag = 1, 
			buffID = AttackBuffId,
			buffRate = AttributeBuffRate,
			heroSkillLevel = AttributeHeroSkillLevel,
			otherSkillBuffID = SkillBuffId,
			otherSkillBuffRate = SkillBuffRate,
			SkillHeroSkillLevel = SkillHeroSkillLevel,
			extraDamage  = ExtraDamage,
			extraDamageRate = ExtraDamageRate,
			extraArea = ExtraArea,
			skillExtraDamage = skillExtraDamage,
			skillExtraDamageRate = skillExtraDamageRate,
			skillExtraArea = skillExtraArea,
			ownerSkillBuffId = skill.UnitBuff(),
			ownerSkillBuffRate = skill.DamageRate,
			ownerSkillBuffLevel = skill.GetSkilllevel (),
			multiCount = multiCount,
			belongTargetMaxNumber = skill.owner.MaxMarchNum
		};
		// A forced target wins only if the battle service resolves its id to a unit. The bullet
		// then aims at that unit's current position instead of skill.targetPos.
		UnitBase target = skill.owner.GetBattleService().GetUnit(forceTargetId);
		if (target != null) {
			bulletAtt.targetId = forceTargetId;
			bulletAtt.targetPos = target.Position;
		}
		skill.owner.ShootBullet (bulletAtt);
	}
}
