/*
 * Declares fields for a player skill row: type, level, unlock, two parameters, cooldown, name,
 * description, icon and resource.
 */
using UnityEngine;

public class PlayerSkillConfig : IConfig
{
    public int type;
    public int level;
    public int unlock;
    public float parameter1;
    public int parameter2;
    public int cooldown;
    public string name;
    public string desc;

    public string icon;
    public string res;

    public void Init(string[] datas)
    {

    }
}
