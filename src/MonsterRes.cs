using UnityEngine;

public class MonsterRes
{
    /// <summary>
    /// 0 means no monster. The other ids are spaced 100 apart in the 1140000 range.
    /// </summary>
    public const int None = 0;
    /// <summary>
    //BOSS 
    /// </summary>
    public const int JDS = 1140100;//吉丹斯

    /// <summary>
    //石像鬼
    /// </summary>
    public const int TDWS = 1140200;//吐地温斯提

    /// <summary>
    //泥怪
    /// </summary>
    public const int DLTJZ = 1140300;//地狼探骑长

    /// <summary>
    //小人形
    /// </summary>
    public const int JTJZX = 1140400;//科恩.巨团寄族先兆

    /// <summary>
    //蝙蝠 
    /// </summary>
    public const int BSBSJ = 1140500;//巴索布斯.教

    /// <summary>
    //持剑兽 
    /// </summary>
    public const int MGQS = 1140600;//莫格其兽

    /// <summary>
    //火男 
    /// </summary>
    public const int TSX = 1140700;//麻哈木

    /// <summary>
    //靶子
    /// </summary>
    public const int AJZC = 1140800;//阿基斯摩擦.侦察者

    /// <summary>
    //魔导师
    /// </summary>
    public const int NC = 1140900;//奴兵

}
