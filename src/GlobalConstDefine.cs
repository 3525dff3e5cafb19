/// <summary>
/// Integer codes for battle messages, grouped loosely by numeric range, and sound ids for
/// particular hero skills; both classes hold only constants.
/// </summary>
public class BattleMsgCMD
{
    /// <summary>
    /// Codes 5101 to 5105 cover battle start, speed, replay and formation display. Every code in
    /// this class is distinct, so each can be matched on its own.
    /// </summary>
    public const int BattleStart                = 5101; //开始战斗
    public const int SetBattleSpeed             = 5102; //设置战斗速度
    public const int ShowBattleSpeed            = 5103; //显示战斗速度
    public const int ReplayBattle               = 5104; //重播战斗
    public const int ShowFormation              = 5105; //显示上阵信息
    /// <summary>
    /// The 53xx block handles active skills, while 5407 and 5408 sit among the 54xx effect codes.
    /// </summary>
    public const int OperateActiveSkill         = 5301; //对主动技能操作
    public const int ReleaseActiveSkill         = 5302; //释放主动技能
    public const int DisableActiveSkill         = 5303; //管理主动技能是否可用
    public const int ClickActiveSkill           = 5304; //管理主动技能是否可用
    public const int ActiveSkillOperateSucceed  = 5305; //是否成功释放了主动技能
    public const int DragActiveDragSkill        = 5306; //是否成功释放了主动技能
    public const int PlayUnitDamageNum          = 5407; //伤害数值的更新时间
    public const int GuideBattleCameraWatchOurHero = 5408; //引导镜头看向我方玩家;
    public const int ForceEndBattle             = 5430; //强制结束战斗

    //不能有BattleController如果不能有，会顺着代理链到NetCenter.c，跑到客户端
    public const int CreateUnit                 = 5001; //创建Unit
    /// <summary>
    /// The 50xx codes cover unit and building creation, death, movement, animation and hp; 5420
    /// ends the battle and 5430 forces an end.
    /// </summary>
    public const int CreateBuilding             = 5002; //创建建筑物
    public const int UnitDeath                  = 5003; //单位死亡
    public const int UnitMove                   = 5004; //单位移动
    public const int ChangeAnim                 = 5005; //切换动画-译：播放动画
    public const int SetUnitHp                  = 5006; //设置生命量
    public const int AddEffectToScene           = 5400; //在场景中添加特效
    public const int UpdateUnitAnimSpeed        = 5401; //修改角色的动画播放速度
    public const int SetUnitFastRotate          = 5402; //设置单位快速旋转
    public const int PassiveSkillTrigger        = 5403; //被动技能的触发
    public const int AddBuffEffect              = 5404; //添加Buff特效
    public const int RemoveBuffEffect           = 5405; //移除buff特效
    public const int PlayUnitHitEffect          = 5406; //头顶特效
    public const int RemoveBuffEffectInDead     = 5410; //单位死亡时移除一些状态产生的头顶特效
    public const int PlayUnitPosEffect          = 5411; //单位位置特效
    public const int BattleEnd                  = 5420; //战斗结束
    //不需要走gameevent了
    public const int AddSoundEffect             = 5500; //添加音效 
    public const int RefreshBossHp              = 5600; //刷新世界boss的血量


    //创建子弹
    public const int AddBulletObj               = 5201;
    /// <summary>
    /// Codes 5201 to 5203 concern bullets and summon effects, and 5231 marks multiple skill
    /// targets.
    /// </summary>
    public const int TheBulletHit               = 5202;
    public const int PlayStartEffect            = 5203; //召唤出现特效播放

    public const int SetMultTargetIds           = 5231;//设置主动技能多个目标增加显示光圈
}

/// <summary>
/// Sound ids for specific hero skills; none of these values coincides with a message code above.
/// </summary>
public class BattleSoundId
{
    //英雄
    public const int Hero2Skill1_H = 1213; //骑士-血色正义召唤-召唤骑兵-正义的守护 (持续播放，盖过召唤音效的结尾出，需要延长音效持续时间)
    public const int Hero5Skill1_H = 1512; //大神射手-死亡射击-无尽箭雨
    public const int Hero6Skill1_H = 1612; //决斗者--回合斩 (攻击时 更换音效 + 减CD)
    public const int Hero9Skill1_H = 1912; //法拉第-大召唤AOE技能产生音效
    public const int Hero10Skill1_H = 2012; //小王大招4风之影(做的不好 先不用这个音效）
}
