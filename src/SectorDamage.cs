/*
 * Damages units in a sector from the owner toward skill.targetPos, using MaxRange and Area, with
 * Vector2F.Zero as the final argument.
 */
using FixedMath;

public class SectorDamage : SkillDamageHandleBase
{
	public SectorDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount, forceTargetId);
		int hurtCount = skill.owner.DamageCalcLogic.ComputeSectorDamage (skill.owner.Id, skill.owner.Position, skill.targetPos, skill.MaxRange, skill.Area, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType, Vector2F.Zero).Count;

	}
}
