/*
 * Parses one attack skill from twenty columns in order, keyed by skillId. Integer columns become
 * floats through fixed divisors, and the last two columns become enum values.
 */
using UnityEngine;


[Config("skillId")]
public class AtkSkillConfig : IConfig {
    public int skillId {get;private set;}
    public int triggerType;
    public float minRange;
    public float maxRange;
    public float area;
    public float param;
    public int targetNum;
    public int times;
    public float wait;
    public float cooldown_1;
    public float cooldown_2;
    public float front;
    public float back;
    public int buff;
    public int bullet;
    public int targetType;
    public int startSound;
    public int atkSound;

    public eSkillHandleType skillHandelType;
    public eSkillBuffHandleType buffHandelType;
    public void Init(string[] datas) {
        int i = 0;
        skillId = int.Parse(datas[i++]);
        triggerType = int.Parse(datas[i++]);
        // The range and area columns go through int.Parse, so decimal text throws even though the
        // fields are floats.
        minRange = int.Parse(datas[i++]);
        maxRange = int.Parse(datas[i++]);
        area = int.Parse(datas[i++]);
        // Divides by 10000f: 2500 gives 0.25.
        param = int.Parse(datas[i++])/10000f; 
        targetNum = int.Parse(datas[i++]);
        times = int.Parse(datas[i++]);
        // The timing columns divide by 1000f: 1500 gives 1.5.
        wait = int.Parse(datas[i++])/1000f;
        cooldown_1 = int.Parse(datas[i++])/1000f;
        cooldown_2 = int.Parse(datas[i++])/1000f;
        // Adds 0.01 to every cooldown_2, so a column of 0 still yields 0.01.
        cooldown_2 += 0.01f;
        front = int.Parse(datas[i++])/1000f;
        back = int.Parse(datas[i++])/1000f;
        buff = int.Parse(datas[i++]);
        bullet = int.Parse(datas[i++]);
        targetType = int.Parse(datas[i++]);
        startSound = int.Parse(datas[i++]);
        atkSound = int.Parse(datas[i++]);
        // The cast through short keeps only the low 16 bits (65537 becomes 1), and nothing checks
        // that the result is a defined enum member.
        skillHandelType = (eSkillHandleType)(short)int.Parse(datas[i++]);
        buffHandelType = (eSkillBuffHandleType)(short)int.Parse(datas[i++]);
    }
}
