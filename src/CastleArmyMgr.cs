/*
 * Runs the castle's army display: fifteen standing groups under armyContainer and a stream of
 * walking soldiers under roleContainer. SetCastleArmy messages queue (type, count) pairs. A frame
 * timer spawns one soldier every half second from the front pair. Each soldier walks a BFS path
 * from the barracks' path point to point 32, and soldiers that finish walking are dropped.
 * LoadComplete messages go to every group so loaded resources replace their sprites. Dispose stops
 * the timer and unsubscribes before releasing the rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 城堡部队管理器
/// 
/// 城堡物件的根据城堡坐标计算世界坐标，不能计算建筑坐标
/// 
/// 例如：建在同一城堡坐标建筑，部队应该有相同的站队位置(使用的是世界坐标)
/// </summary>
public class CastleArmyMgr : IMessage {

	private Dictionary<int, CastleArmyGroup> groupDic;		//部队组合 <站位id，部队组>
    private List<CastleArmyGroup> groupList;				//部队组列表
	private PoolKV<string, CastleArmyIdle> idlePool;		//部队待机池
	
    private List<CastleArmy> walkList;						//部队走路列表
	private BFS bfs;										//广度优先搜索	
	private Dictionary<int, int> gridPointDic;				//建筑网格点
	/// <summary>
	/// This path is shared by every walking soldier; null forces a new BFS search on the next
	/// spawn.
	/// </summary>
	private List<int> pathList;								//路径缓存	
	private Transform roleContainer;						//角色容器
	private Transform armyContainer;						//部队容器
	/// <summary>
	/// Path point of the infantry barracks, looked up through gridPointDic.
	/// </summary>
	private int barracksPos;								//兵营站位
	
    /// <summary>
    /// Flat queue of pairs: even indices hold the army type, odd indices the remaining count.
    /// </summary>
    private List<int> armyList;
    /// <summary>
    /// Real time before which no further soldier is spawned.
    /// </summary>
    private float armyTime;
    /// <summary>
    /// Timer handle passed by ref to TimerManager; it starts at -1.
    /// </summary>
    private int timeId = -1;
    
    public CastleArmyMgr(Transform roleContainer, Transform armyContainer)
    {
        this.roleContainer = roleContainer;
        this.armyContainer = armyContainer;

		groupDic = new Dictionary<int, CastleArmyGroup>();
        groupList = new List<CastleArmyGroup>();
		idlePool = new PoolKV<string, CastleArmyIdle>();
		
        walkList = new List<CastleArmy>();
		bfs = new BFS();
        gridPointDic = new Dictionary<int, int>();
        armyList = new List<int>();

        // Paths and groups are built before subscribing, so messages only reach a fully built
        // manager.
        InitPath();
		InitGroup();
		
		Message.Instance.Add(MsgCMD.SetCastleArmyIdle, this);
        Message.Instance.Add(MsgCMD.LoadComplete, this);
        Message.Instance.Add(MsgCMD.SetCastleArmy, this);
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == MsgCMD.SetCastleArmyIdle)
        {
            SetArmyIdle();
        }
        else if (cmd == MsgCMD.LoadComplete)
        {
            // The first argument is the id of the loaded resource.
            string resId = (string)data[0];
            LoadComplete(resId);
        }
        else if (cmd == MsgCMD.SetCastleArmy)
        {
            // The arguments are the army type, then the number of soldiers.
            SetArmy((int)data[0], (int)data[1]);
        }
    }

    public void Dispose()
    {
        // The timer and messages go first, so no callback runs on the fields nulled below.
        TimerManager.Instance.Remove(ref timeId);
		Message.Instance.Remove(MsgCMD.SetCastleArmyIdle, this);
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        Message.Instance.Remove(MsgCMD.SetCastleArmy, this);
		pathList = null;
		
		if(gridPointDic != null)
        {
			gridPointDic.Clear();
			gridPointDic = null;
		}
		
		if(bfs != null)
        {
			bfs.Dispose();
			bfs = null;
		}

        if (armyList != null)
        {
            armyList.Clear();
            armyList = null;
        }

		if(walkList != null)
        {
            int length = walkList.Count;
			for(int i = 0; i < length; ++i)
            {
				walkList[i].Dispose();
			}
			walkList.Clear();
			walkList = null;
		}
		
		roleContainer = null;
		
		if(groupDic != null)
        {
			groupDic.Clear();
			groupDic = null;
		}
		if(groupList != null)
        {
            int length = groupList.Count;
			for(int i = 0; i < length; ++i)
            {
				groupList[i].Dispose();
			}
			groupList.Clear();
			groupList = null;
		}
		
		if(idlePool != null)
        {
			idlePool.Dispose();
			idlePool = null;
		}
    }
    
    //寻路初始化
    private void InitPath()
    {
		BFSEntity entity;
        string cast = string.Empty;
        // Each ';' entry is an id followed by its neighbours; e.g. "1,2,3;2,1" links node 1 to 2
        // and 3, and node 2 to 1.
        string[] path = DatabaseManager.PlayerDatabase.GetParameter("CastleArmyPathNode").Split(';');
		string[] entities;
		int length, index;
        int pLength = path.Length;
        for (int i = 0; i < pLength; ++i)
        {
            entity = new BFSEntity();
            entity.num = int.MaxValue;//走格子最大格数

			entities = path[i].Split(',');//id，相连id，当前id为路点
            entity.id = int.Parse(entities[0]);//当前id
			length = entities.Length;
			for(index = 1; index < length; ++index)
            {
				entity.nodes.Add(int.Parse(entities[index]));//相连的点
			}
			bfs.Add(entity);
		}
		
		//设置格子对应的城堡寻路点
        cast = DatabaseManager.PlayerDatabase.GetParameter("CastleGridPoint");
        // Both separators split, giving a flat list read in pairs; e.g. "5,1;7,2" maps grid 5 to
        // point 1 and grid 7 to point 2. A repeated grid id makes Dictionary.Add throw.
        path = cast.Split(new char[] { ',', ';' });//id，格子点 ，以单数id对应点
        pLength = path.Length;
		for(int i = 0; i < pLength; i += 2)
        {
			gridPointDic.Add(int.Parse(path[i]), int.Parse(path[i+1]));
		}
    }
    
    //初始化部队组
    private void InitGroup()
    {
        // Groups 0 to 14 bind to children Pos0 to Pos14 and share one idle pool.
        int length = 15;
		CastleArmyGroup group;
		for(int i = 0; i < length; ++i)
        {
			group = new CastleArmyGroup(armyContainer.Find("Pos" + i), idlePool);

            groupDic.Add(i, group);
            groupList.Add(group);
        }
    }

    //计时器回调
    private void TimerCallBack(int n)
    {
        CheckAddArmy();
        CheckMoveArmy();
        
        // The timer stops once no soldier is walking; SetArmy starts it again.
        if (walkList.Count <= 0)
        {
            TimerManager.Instance.Remove(ref timeId);
        }
    }

    //检查添加部队
    private void CheckAddArmy()
    {
        if (Time.realtimeSinceStartup > armyTime)
        {
            // At most one spawn per half second, however fast the timer ticks.
            armyTime = Time.realtimeSinceStartup + 0.5f;
            if(armyList.Count > 0)
            {
                AddArmy(armyList[0]);
                // e.g. [3,2] spawns a type 3 soldier and leaves [3,1]; the next spawn brings the
                // count to 0 and removes the pair.
                armyList[1]--;

                if (armyList[1] <= 0)
                {
                    armyList.RemoveRange(0, 2);
                }
            }
        }
    }
    
    //检查移动部队
    private void CheckMoveArmy()
    {
        int walkLength = walkList.Count;
        if (walkLength > 0)
        {
            bool flag = false;
            CastleArmy army;
            // i advances only when nothing is removed, since RemoveAt shifts the next item into
            // slot i.
            for (int i = 0; i < walkLength;)
            {
                army = walkList[i];
                if (army.IsRemove())//到达终点
                {
                    --walkLength;
                    walkList.RemoveAt(i);
                    army.Dispose();
                    army = null;
                    flag = true;
                }
                else
                {
                    ++i;
                }
            }
            if (flag)
            {
                SetArmyIdle();
            }
        }
    }

    //等待队列添加部队
    private void SetArmy(int type, int num)
    {
        armyList.Add(type);
        armyList.Add(num);
        // Ticks once per frame at Global.FrameRate, repeating up to int.MaxValue times.
        TimerManager.Instance.Add(ref timeId, TimerCallBack, 1f / Global.FrameRate, int.MaxValue, true);
    }

    //添加部队
    private void AddArmy(int armyType)
    {
        // barracksPos is refreshed first, so a moved barracks invalidates the cached path.
        CheckBarracksPos();
        if (pathList == null)
        {
            // BFS runs from the barracks point to point 32; a null result spawns nothing.
            pathList = bfs.Get(barracksPos, 32);
        }

        if (pathList != null)
        {
			walkList.Add(new CastleArmy(armyType, pathList, roleContainer));
        }
    }

    //检查兵营坐标
    private void CheckBarracksPos()
    {
        BuildingData data = DatabaseManager.BuildingDatabase.GetBuildingByType(eBuildingType.BarracksInfantry);
        int val;
        // If there is no barracks or its grid is unmapped, barracksPos and the cached path stay as
        // they are.
        if (data != null && gridPointDic.TryGetValue(data.gridId, out val))
        {
            if (barracksPos != val)
            {
                pathList = null;
            }
            barracksPos = val;
        }
    }

    //设置部队待机
    private void SetArmyIdle()
    {
    }

    //加载部队资源完成
    private void LoadComplete(string resId)
    {
        int length = groupList.Count;
        for(int i = 0; i < length; ++i)
        {
            // Each group compares the id with its own resource.
            groupList[i].SetArmyRes(resId);
        }
    }
}
