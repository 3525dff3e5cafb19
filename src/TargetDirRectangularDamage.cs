/*
 * Damages a rectangle that starts at skill.targetPos and extends MaxRange further along the
 * owner-to-target direction.
 */
using FixedMath;

public class TargetDirRectangularDamage : SkillDamageHandleBase
{
	public TargetDirRectangularDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount, forceTargetId);
		Vector2F dir = skill.targetPos - skill.owner.Position;
		dir.Normalize ();
		// Owner (0,0), target (10,0) and MaxRange 6 give an end point of (16,0).
		Vector2F realTarget = skill.targetPos + dir * skill.MaxRange;
		skill.owner.DamageCalcLogic.ComputeRectDamage (skill.owner.Id, skill.targetPos, realTarget, skill.MaxRange, skill.Area, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);
	}
}
