/*
 * Base for the bullet side of a skill. GetHandle maps eSkillHandleType values to subclasses and
 * returns null for any other value, Init binds the skill, and the default ReleaseSkill only plays
 * the start effect.
 */
using FixedMath;

public abstract class SkillBulletHandleBase
{
    protected UnitSkillBase skill;
    protected SkillBulletHandleBase() { }

    public void Init(UnitSkillBase skill)
    {
        this.skill = skill;
    }

    public static SkillBulletHandleBase GetHandle(eSkillHandleType type)
    {
        switch (type)
        {
            case eSkillHandleType.BulletUpdateDamage:
                return new SkillUpdateBulletHandle();
            case eSkillHandleType.BulletNoDamage:
                return new BulletNoDamage();            
            case eSkillHandleType.NormalBullet:
                return new NormalBulletHandle();
            case eSkillHandleType.AtkNormalBullet:
                return new AtkNormalBullet();
            case eSkillHandleType.VerticalRiseBulletHandle:
                return new VerticalRiseBulletHandle();
            case eSkillHandleType.SelfExploding:
                return new SelfExplodingBulletHandle();

        }
        return null;
    }

    public virtual void ReleaseSkill(int multiCount, int forceTargetId)
    {
        // The start effect plays only on the first wave (multiCount at most 1), and only when the
        // bullet id is above 0; forceTargetId is not used here.
        if (skill.BulletId > 0 && multiCount <= 1)
        {
            skill.owner.BattleMsgMgr.PlayStartEffectMsg(skill.owner.Id, skill.BulletId);
        }
    }

    public virtual void Dispose()
    {
        skill = null;
    }
}
