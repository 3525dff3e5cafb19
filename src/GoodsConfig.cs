/*
 * Plain data holder, not an IConfig, whose price, expend and good fields map string keys to
 * integer lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodsConfig {
    public int id;
    public int shop;
    public int rank;
    public Dictionary<string, List<int>> price;
    public float discount;
    public Dictionary<string, List<int>> expend;
    public Dictionary<string, List<int>> good;
    public int item;
    public int icon;
    public int isView;
    public int use;
}
