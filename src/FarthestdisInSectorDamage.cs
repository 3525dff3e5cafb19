/*
 * Damages through a sector query that returns one unit, then pulls that unit toward the owner,
 * sends the owner a matching move message and makes the unit the owner's target.
 */
using FixedMath;


public class FarthestdisInSectorDamage : SkillDamageHandleBase
{
	public FarthestdisInSectorDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		UnitBase target = skill.owner.DamageCalcLogic.ComputeSectorFastUnitDamage (skill.owner.Id, skill.owner.Position, skill.MaxRange, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType);
		if (target != null) {
			// This is the vector from the target to a point one owner radius short of the owner.
			// With owner (0,0), target (10,0) and radius 2: (-10,0) - (-2,0) = (-8,0), which moves
			// the target to (2,0).
			Vector2F MoveDirection = skill.owner.Position - target.Position - (skill.owner.Position - target.Position).Normalized * skill.owner.Radius;
			 
			skill.owner.BattleMsgMgr.UnitMoveMsg (skill.owner.Id, -MoveDirection, skill.owner.Position, skill.owner.FlyHigh, skill.owner.GetStandMoveSpeedRate ());
			skill.owner.Target = target;
			target.ExtraMoveMgr.StartMove (MoveDirection, 0.5f);
		}



	}
}
