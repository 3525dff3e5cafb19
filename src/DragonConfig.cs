/*
 * Plain data holder, not an IConfig, holding lists of per-entry values for name, description and
 * each stat.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonConfig {
    public int id;
    public int type;
    public int colour;//暂时不用 替代99级颜色
    public List<int> description;
    public int icon;
    public int mod;
    public List<int> name;
    public List<float> gold;
    public List<float> wood;
    public List<float> stone;
    public List<float> iron;
    public List<float> resource;
    public List<float> atk;
    public List<float> def;
    public List<float> troop;
    public List<float> mSpeed;

}
