/*
 * For skill 1300364 on a hero owner, restricts that hero's data to skill 1300362, scales summon
 * stats, and summons two heroes from that same HeroData beside the owner.
 */
using FixedMath;

public class SummonUnitHandler : SkillDamageHandleBase
{
	public SummonUnitHandler ()
	{
	}

	public override void ReleaseSkill (int multiCount, int forceTargetId)
	{
		base.ReleaseSkill (multiCount,forceTargetId);
		if (skill.skillId == 1300364) {
			HeroUnit owner = skill.owner as HeroUnit;
			const float distance = 8;
			if (owner != null) {
				owner.HeroData.SetCanUseOnlyOneSkill (1300362);
				// SkillLevelDamage 80 gives a rate of 0.8, set before either summon call receives
				// the data.
				owner.HeroData.summonUnitPropRate = skill.SkillLevelDamage / 100.0;
				var callBoss = new SkillCallUnitData ();
				callBoss.heroDataDircetUse = owner.HeroData;
				callBoss.team = owner.Team;
				// Offsets are (-8, y) and (8, y), where y is -8 for the Left team and 8 otherwise.
				callBoss.worldPos = owner.Position + new Vector2F (-distance, skill.owner.Team == eUnitTeam.Left ? -distance : distance);
				skill.owner.GetBattleService().CallHeroByHeroData (callBoss);

				var callBoss2 = new SkillCallUnitData ();
				callBoss2.heroDataDircetUse = owner.HeroData;
				callBoss2.team = owner.Team;
				callBoss2.worldPos = owner.Position + new Vector2F (distance, skill.owner.Team == eUnitTeam.Left ? -distance : distance);
				skill.owner.GetBattleService().CallHeroByHeroData (callBoss2);
			}

		}
	}
}
