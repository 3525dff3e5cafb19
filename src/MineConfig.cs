/*
 * A plain field holder with an empty constructor, no Init and no IConfig, so ConfigManager cannot
 * parse it; whoever creates it fills the fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class MineConfig
{
	public int id;
	public int type;
	public int level;
	public Dictionary<string, List<int>> condition;
	public int output;
	public int capacity;
	public int weight;
	public int land;
	public int name;
	public int description;
	public int isCaptured;
	public int isFight;
	public int isAddSpeed;
	public int protectTime;
	public MineConfig ()
	{}
}
