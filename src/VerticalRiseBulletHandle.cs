/*
 * Fires one bullet from the owner at the skill's target unit and position, with the vertical-rise
 * flag set and a fixed distance of 100.
 */
using FixedMath;

public class VerticalRiseBulletHandle : SkillBulletHandleBase
{
    public VerticalRiseBulletHandle()
    {
    }

    public override void ReleaseSkill(int multiCount, int forceTargetId)
    {
        // multiCount and the owner's MaxMarchNum are passed through unchanged, as in the other
        // bullet handlers.
        BulletAttribute bulletAtt = new BulletAttribute()
        {
            bulletConfigId = skill.BulletId,
            damage = skill.Damage,
            DamageRate = skill.DamageRate,
            hitArea = skill.Area,
            targetId = skill.targetUnitId,
            targetPos = skill.targetPos,
            targetType = skill.TargetType,
            startPos = skill.owner.Position,
            shootType = 1,
            multiCountNumTag = 1,
            multiCount = multiCount,
            isVerticalRise = true,
            distance = 100,
            belongTargetMaxNumber = skill.owner.MaxMarchNum,
        };
        skill.owner.ShootBullet(bulletAtt);
    }
}
