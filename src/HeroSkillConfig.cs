/// <summary>
/// Holds one skill-table row parsed column by column from 30 pipe-separated cells, keyed by skillId
/// when ConfigManager builds a dictionary, and BattleConfigStore.GetHeroSkillConfig reads it back
/// by that id. Millisecond cells for wait, both cooldowns, front and back are divided by 1000 into
/// seconds. The last two cells are cast to the skill and buff handling enums.
/// </summary>
[ConfigAttribute("skillId")]
public class HeroSkillConfig : IConfig
{
    /// <summary>
    /// ConfigManager reads the key through this public getter, so it must stay a property.
    /// </summary>
    public int skillId { get; private set; }
    public int hero;
    public int operateType;
    public string operateRes;
    public int triggerType;
    public int atkType;
    public int anim;
    //元素施法起始范围
    public float minRange;
    //元素施法最大范围
    public float maxRange;
    //攻击范围
    public float area;
    //目标数量
    public int targetNum;
    //施法次数, 子弹波数
    public int times;
    //发射子弹时间间隔
    public float wait;
    //技能冷却时间
    public float cooldown_1;
    //技能cd超出部分仍可预览 （客户端使用）
    public float cooldown_2;
    //前摇
    public float front;
    //后摇
    public float back;
    //技能对玩家的影响
    public int buff;
    //发射物
    public int bullet;
    //技能名
    public string name;
    //描述
    public string desc;
    //解锁等级
    public int unlock;
    //图标
    public string icon;
    //图集
    public string altlas;
    //技能在fight中使用
    public string res;
    public int selfCentered;
    public int targetType;
    public int speechSound;
    public int startSound;
    public int atkSound;

    public eSkillHandleType skillHandelType;
    public eSkillBuffHandleType buffHandelType;

    public void Init(string[] datas)
    {
        int index = 0;
        skillId = int.Parse(datas[index++]);
        hero = int.Parse(datas[index++]);
        triggerType = int.Parse(datas[index++]);
        atkType = int.Parse(datas[index++]);
        anim = int.Parse(datas[index++]);
        // Range and area cells go through int.Parse, so they must be whole numbers even though the
        // fields are float.
        minRange = int.Parse(datas[index++]);
        maxRange = int.Parse(datas[index++]);
        area = int.Parse(datas[index++]);
       
        targetNum = int.Parse(datas[index++]);
        times = int.Parse(datas[index++]);
        // Milliseconds become seconds: a cell of 1500 gives 1.5f.
        wait = int.Parse(datas[index++]) / 1000.0f;

        cooldown_1 = int.Parse(datas[index++]) / 1000.0f;
        cooldown_2 = int.Parse(datas[index++]) / 1000.0f;
        front = int.Parse(datas[index++]) / 1000.0f;
        back = int.Parse(datas[index++]) / 1000.0f;
        buff = int.Parse(datas[index++]);
        bullet = int.Parse(datas[index++]);

        name = datas[index++];
        desc = datas[index++];
        unlock = int.Parse(datas[index++]);

        icon = datas[index++];
        altlas = datas[index++];
        res = datas[index++];
        selfCentered = int.Parse(datas[index++]);
        targetType = int.Parse(datas[index++]);
        speechSound = int.Parse(datas[index++]);
        startSound = int.Parse(datas[index++]);
        atkSound = int.Parse(datas[index++]);

        // The int is cast without a range check, so a value that no enum member names is kept as
        // is.
        skillHandelType = (eSkillHandleType)int.Parse(datas[index++]);
        buffHandelType = (eSkillBuffHandleType)int.Parse(datas[index++]);
    }
}
