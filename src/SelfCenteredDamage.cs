/// <summary>
/// Deals area damage around the owner. For skill 1300113 it also starts an extra move on each hit
/// unit not in an immune state.
/// </summary>
public class SelfCenteredDamage : SkillDamageHandleBase
{
	public SelfCenteredDamage ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		// The radius is Area plus the owner's radius: Area 5 with radius 2 covers 7.
		var res = skill.owner.DamageCalcLogic.ComputeAoeDamage (skill.owner.Id, skill.owner.Position, skill.Area + skill.owner.Radius, skill.Damage, skill.DamageRate, skill.owner.Team, skill.TargetType, null, skill.BulletId);

		if (skill.skillId == 1300113) {
			foreach (var unit in res) {
				if (!unit.BuffMgr.InImmuneState ()) {
					unit.ExtraMoveMgr.StartMove (FixedMath.Vector2F.Zero, 0.5f, 0, 10, 2f);
				}
			}
		}
	}
}
