/// <summary>
/// 英雄技能常量 1.0配表改成1.3之后，以前战斗代码遗留下很多固定在代码里的常量定义；为了方便统一修改整理后移到战斗宏定义文件里面；
/// </summary>
public class HeroSkillConst
{
    //贵族剑士大招（无敌神力 使一纳指攻击玩家地块 增加地块  5级起效果+1.5S）
    public const int HeroSkill1_1 = 1300011;
    //贵族剑士小技能（正义守护 召唤骑士 上一个阶梯死亡,造成阵亡队伍兵力25%\ 50%\ 100%   帝国投石车英雄为敌方召唤军队）
    public const int HeroSkill1_2 = 1300012;
    //流亡骑士 小技能  （正义守护召唤骑兵 10级起，量刑+300，技能提升此数据）
    public const int HeroSkill2_1 = 1300021;
    //流亡骑士大招  （魔王破晓，拿砍刀横扫一排）
    public const int HeroSkill2_2 = 1300022;
    /// <summary>
    /// Ids follow a pattern: 130 prefix, then hero number, then skill slot digit; this one is hero
    /// 2, slot 4.
    /// </summary>
    public const int HeroSkill2_4 = 1300024;
    //丛林游侠大招  （灭绝弩弹）
    public const int HeroSkill4_1 = 1300041;

    /// <summary>
    /// Same 130 prefix scheme as the other hero skills, so GetHeroSkill will accept it as an active
    /// skill, not a passive.
    /// </summary>
    public const int HeroSkill4_4 = 1300044;//大神射手英雄被动 携带弓箭手增加
    //大神射手大招  （无尽箭雨）
    public const int HeroSkill5_1 = 1300051;
    /// <summary>
    /// Hero 5 slot 3; value must stay unique among the skill ids because skill tables are keyed by
    /// id.
    /// </summary>
    public const int HeroSkill5_3 = 1300053;//迷雾之都英雄被动 增加全部士兵血量
    public const int HeroSkill5_4 = 1300054;//DLC英雄1 dlc英雄1被动 一阵后坦克回血
    //决斗者大招    （回合斩  爆发伤害）
    public const int HeroSkill6_1 = 1300061;
    //决斗者被动技能 （避无可避 增加敌方地块 ）
    public const int HeroSkill6_4 = 1300064;
    //小法师 大招   （混沌之息    3级起 额外+2秒 范围增加）
    public const int HeroSkill3_2 = 1300032;
    //小法师 小技能  （禁言小技能 也可以距离我方开局30%距离做 buff持续时间）
    public const int HeroSkill3_3 = 1300033;

    //大英雄投石车
    public const int heroSkill12_1 = 1300121;//为本国后续操作卡增加五张副卡
    /// <summary>
    /// Unlike the others this id has no 130 prefix, so GetHeroSkill's id / 10000 == 130 filter
    /// never picks it up from a server skill list.
    /// </summary>
    public const int HeroNormalSkill12 = 30111;//普通技能 5张操作卡变成5星，剩下5张按概率变回2星
    /// <summary>
    /// The constant name differs in casing from HeroSkill-prefixed ones; callers must use this
    /// exact spelling.
    /// </summary>
    public const int heroSKill12_4 = 1300124;//大杀神：帝国投石车的被动技能&新

    //神召之王 
    public const int heroSKill13_1 = 1300131;//停，搁置进度条
    /// <summary>
    /// Hero 13 slot 2; BulletIdConst.heroBullet13_1 reuses this same number, so bullet and skill
    /// share the id.
    /// </summary>
    public const int heroSKill13_2 = 1300132;

    /// <summary>
    /// Despite the name ending 4_1, the value encodes hero 14 slot 1, not hero 4 (that is
    /// HeroSkill4_1 = 1300041).
    /// </summary>
    public const int heroSKill4_1 = 1300141;

    //汉尼拔（龙徒/魔兽妖宫重置）
    public const int heroskill8_4 = 1300084;

    /// <summary>
    /// Hero 9 ids; heroSKill9_1 below holds 1300191, which encodes hero 19, not hero 9.
    /// </summary>
    public const int HeroSkill9_1 = 1300091;
    public const int HeroSkill9_4 = 1300094;

    //浴火怨魂（掌控蛇群）
    public const int heroSkill15_3 = 1300153;
    public const int heroSkill15_4 = 1300154;
    /// <summary>
    /// Name reads as 30_4 and the value is hero 30 slot 4; the spelling Skil is part of the name.
    /// </summary>
    public const int HeroSkil30_4 = 1300304;
    public const int HeroSkill29_4 = 1300294;//幸运魔药
    public const int heroSkill31_2 = 1300312;
    public const int heroSkill31_4 = 1300314;

    //骨龙师(炼骨) 炎魂夔
    public const int heroSkill16_1 = 1300161;
    /// <summary>
    /// Hero 16 slot 3; BuffIdConst.heroBuff16_4 sits in the same 13001xx range.
    /// </summary>
    public const int heroSkill16_3 = 1300163;//（古加尔）恶兆之伐

    //大地守护  龙族的色彩、
    public const int heroSkill17_1 = 1300171;

    //达尔文此局之中，所有自己士兵额外增加20%生命值
    public const int heroSkill18_1 = 1300181;//移山填海
    /// <summary>
    /// Hero 18 slot 2; heroBullet18_1 and heroBuff18_3 share the hero-18 numbers 1300181 and
    /// 1300183 with these skills.
    /// </summary>
    public const int heroSkill18_2 = 1300182;//成语换新皮
    //荒楼和索利尔副本峡谷疾足
    public const int heroSkill18_3 = 1300183;

    /// <summary>
    /// Slot 4 is used as the passive slot across heroes, matching the comments on other _4 entries.
    /// </summary>
    public const int heroSkill18_4 = 1300184;//DLC英雄3被动


    //法拉第
    public const int heroSKill9_1 = 1300191;//大招
    /// <summary>
    /// Value encodes hero 19 slot 2, same number as BuffIdConst.heroBuff19_2.
    /// </summary>
    public const int heroSkill19_2 = 1300192;//大召唤
    public const int heroSkill19_4 = 1300194;


    //神秘法师  费力
    public const int heroSkill20_2 = 1300202;
    //大法师  狼能
    public const int heroSkill20_3 = 1300203;
    /// <summary>
    /// Same number as BuffIdConst.heroBuff20_4; skill and buff lookups are in separate tables so
    /// the overlap is allowed.
    /// </summary>
    public const int heroSkill20_4 = 1300204;
    //雏龙师 
    public const int heroSkill22_1 = 1300221;


    //蓝皮鼠
    public const int heroSkill23_1 = 1300231;


    //光矛
    public const int heroSkill26_2 = 1300262;
    /// <summary>
    /// Hero 26 slot 4; heroBullet26_3 uses slot 3 of the same hero.
    /// </summary>
    public const int heroSkill26_4 = 1300264;//无敌吸血



    //大炼金术士
    public const int HeroSkill24_2 = 1300242;

    //教会大牧师
    public const int heroSkill28_2 = 1300282;


    //dlc英雄3的大招
    public const int heroSkill34_1 = 1300341;
    /// <summary>
    /// Same number range as heroBullet34_2, which is the bullet of this hero's main skill.
    /// </summary>
    public const int heroSkill34_3 = 1300343;
    public const int heroSkill34_4 = 1300344;

    //DLC英雄5 传奇右手
    public const int heroSkill36_1 = 1300361;
    /// <summary>
    /// Hero 36 slot 2.
    /// </summary>
    public const int heroSkill36_2 = 1300362;

    /// <summary>
    /// Hero 36 slot 4.
    /// </summary>
    public const int heroSkill36_4 = 1300364;

    /// <summary>
    /// Hero 35 slot 4; heroBuff35_1 belongs to the same hero.
    /// </summary>
    public const int heroSkill35_4 = 1300354;//技能编辑器的功能
    /// <summary>
    /// Hero 10 ids; BattleSoundId.Hero10Skill1_H is the matching sound.
    /// </summary>
    public const int HeroSkill10_1 = 1300101;
    public const int HeroSkill10_3 = 1300103;
    //demo 主角技能
    public const int HeroSkill11_1 = 1300111;
    /// <summary>
    /// Hero 11 ids follow the same slot scheme as the other heroes.
    /// </summary>
    public const int HeroSkill11_3 = 1300113;
    public const int HeroSkill11_4 = 1300114;
}

/// <summary>
/// 子弹id定义
/// </summary>
public class BulletIdConst
{
    //英雄1号攻击4star特效
    public const int heroBullet1_0 = 1300010;

    //英雄6号攻击1次
    public const int heroBullet6_1 = 1300060;

    //英雄7大招子弹id
    public const int heroBullet7_1 = 1300070;
    //英雄7技能子弹id
    public const int heroBullet7_2 = 1300071;

    /// <summary>
    /// The 13_1 and 13_2 values are swapped relative to their names: 13_1 holds slot 2 and 13_2
    /// holds slot 1.
    /// </summary>
    public const int heroBullet13_1 = 1300132;
    public const int heroBullet13_2 = 1300131;
    //英雄8
    //召回
    public const int heroBullet8_4 = 1300084;//中毒
    /// <summary>
    /// Slot 0 is used for a hero's basic attack bullet, as with heroBullet1_0.
    /// </summary>
    public const int heroBullet8_0 = 1300080;

    //英雄搁置进度条增加

    public const int heroBullet17_0 = 1300170;


    //英雄华生子弹
    public const int heroBullet18_1 = 1300181;

    //英雄电子弹
    public const int heroBullet21_0 = 1300210;


    //英雄雏龙子弹

    public const int heroBullet22_0 = 1300220;
    /// <summary>
    /// Hero 22 slot 2 bullet.
    /// </summary>
    public const int heroBullet22_2 = 1300222;


    //光矛天降子弹
    public const int heroBullet26_3 = 1300263;

    //DLC英雄2的子弹（mouth to mouth）
    public const int heroBullet30_2 = 1300302;
    //DLC英雄1子弹
    public const int mechBullet3_1 = 47003;
    /// <summary>
    /// Ids of this kind are 5 digits in the 47xxx range, unlike the 130xxxx hero bullets.
    /// </summary>
    public const int mechBullet5_1 = 47005;



    /// <summary>
    /// Same number as HeroSkillConst.heroSkill34_1's sibling range; the bullet of hero 34's main
    /// skill.
    /// </summary>
    public const int heroBullet34_2 = 1300342;//dlc英雄3的大招子弹

    //投石车
    public const int heroBullet27_1 = 1300271;

    //龙族入侵大怪7星子弹
    public const int armyBullet10307 = 10307;
    /// <summary>
    /// Army bullet ids equal the army config number they belong to.
    /// </summary>
    public const int armyBullet10207 = 10207;
    /// <summary>
    /// Same army-number scheme as armyBullet10307.
    /// </summary>
    public const int armyBullet10407 = 10407;
    //10505 和10501 都是 青铜 的召唤 技能

    public const int armyBullet10505 = 10505;
    /// <summary>
    /// Paired with armyBullet10505 as summon skills.
    /// </summary>
    public const int armyBullet10501 = 10501;
}

/// <summary>
/// buff常量
/// </summary>
public class BuffIdConst
{
    /// <summary>
    /// Its id is one above the skill 1300071 it is tied to; keep the two in step when editing.
    /// </summary>
    public const int heroBuff7_2 = 1300072;//跟英雄技能1300071对应的buff
    /// <summary>
    /// Same number as HeroSkillConst.heroSkill15_2's slot in the hero-15 range.
    /// </summary>
    public const int heroBuff15_2 = 1300152;//诅咒效果


    //华生被动技能
    public const int heroBuff18_3 = 1300183;


    //电被动技能
    public const int heroBuff19_3 = 1300193;

    //小饼干被动技能  增加攻击
    public const int heroBuff19_2 = 1300192;

    //贪婪法师被动技能
    public const int heroBuff20_3 = 1300203;

    //大法师被动技能
    public const int heroBuff20_4 = 1300204;

    //雏龙右手1 buff
    public const int heroBuff21_1 = 1300211;



    //老王技能1计数标记
    public const int heroBuff29_2 = 1300292;

    //DLC英雄3生命值低于50%这个buff释放技能
    public const int heroBuff35_1 = 1300351;
    /// <summary>
    /// Hero 16 slot 4 buff.
    /// </summary>
    public const int heroBuff16_4 = 1300164;
    /// <summary>
    /// Same number as BossSkillConst.BossSkill4_2; the boss slow skill and its buff share one id.
    /// </summary>
    public const int bossBuff4_2 = 1400042;//boss减速
}

/// <summary>
/// Boss ids use the 140 prefix instead of the 130 hero prefix.
/// </summary>
public class BossSkillConst
{
    //BOSShow延迟技能（不修改配表）
    public const int BossSkill1_2 = 1400012;
    //boss光环减速
    public const int BossSkill2_2 = 1400022;

    /// <summary>
    /// Shares its value with BuffIdConst.bossBuff4_2.
    /// </summary>
    public const int BossSkill4_2 = 1400042;
}
