/*
 * Manages the standing soldiers at one position point of the castle. SetArmy switches the group to
 * an army type's resource. The current soldiers go back to the shared idle pool under their old
 * resource key, and a new formation is drawn from the pool under the new key. The resource load is
 * started if the resource is not yet present. When a load finishes, SetArmyRes lets the group
 * whose resource matches refresh its sprites.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 城堡部队组
/// 
/// 1.进入城堡不显示部队
/// 2.建造兵营才显示这个部队队列
/// 3.部队站立路点
/// </summary>
public class CastleArmyGroup {
	
	private Transform mTransform;						//部队位置
    /// <summary>
    /// Starts empty, so the first SetArmy with a non-empty resource counts as a change; it is also
    /// the key used with idlePool.
    /// </summary>
    private string armyRes = string.Empty;				//部队资源
	private PoolKV<string, CastleArmyIdle> idlePool;	//部队待机池
	private List<CastleArmyIdle> armyList;				//部队列表
	
	public CastleArmyGroup(Transform mTransform, PoolKV<string, CastleArmyIdle> idlePool)
    {
		this.mTransform = mTransform;
		this.idlePool = idlePool;
		armyList = new List<CastleArmyIdle>();
	}
	
	//设置部队
	public void SetArmy(int armyType)
	{
		string armyRes = ConfigManager.Instance.GetConfig<int, ArmyConfig>()[armyType].res;
		// Nothing happens when the resource is unchanged, so army types sharing one res keep the
		// same soldiers.
		if(this.armyRes != armyRes)
        {
			// Clear must run before armyRes is replaced, since it returns soldiers under the
			// current key.
			Clear();
			this.armyRes = armyRes;
			SetFormation();
			if(!ResourceManager.Instance.HasResource(armyRes))
            {
				LoadManager.Instance.Load(armyRes);
			}
		}
	}
	
	//设置部队资源
	public void SetArmyRes(string armyRes)
    {
		// This is called for every finished load, and only a group whose resource matches
		// refreshes.
		if(this.armyRes == armyRes)
        {
			int length = armyList.Count;
			for(int i = 0; i < length; ++i)
            {
				CastleArmyIdle army = armyList[i];
				army.SetArmyRes();
			}
		}
	}
	
    //清空
	public void Clear()
	{
        int length = armyList.Count;
		for(int i = 0; i < length; ++i)
        {
			CastleArmyIdle army = armyList[i];
			// Soldiers are pooled by resource, so a later Get for the same resource reuses them.
			idlePool.Add(armyRes, army);
		}
		armyList.Clear();
	}
	
    //销毁
	public void Dispose()
	{
		// Soldiers are destroyed here rather than pooled; the shared pool is left for its owner to
		// dispose.
		if(armyList != null)
        {
			int length = armyList.Count;
			for(int i = 0; i < length; ++i)
            {
				armyList[i].Dispose();
			}
			armyList.Clear();
			armyList = null;
		}
		
		mTransform = null;
        idlePool = null;
    }
    
    //设置部队队形
    private void SetFormation()
    {
        ArmyResConfig config = null;
        if (config != null)
        {
            int x, z;
            int xIndex, zIndex;
            float xIntervalX, xIntervalZ, zIntervalX, zIntervalZ;
            if(armyRes == "Army600")
            {
                xIndex = 2;
                zIndex = 3;
                xIntervalX = 1.3f;
                xIntervalZ = 1.5f;
                zIntervalX = -1.3f;
                zIntervalZ = -1.5f;
            }
            else if(armyRes == "Army1000")
            {
                xIndex = 1;
                zIndex = 3;
                xIntervalX = 0;
                xIntervalZ = 1.3f;
                zIntervalX = -0.8f;
                zIntervalZ = -1.3f;
            }
            else
            {
                if (config.dirNum == 8)
                {
                    xIndex = 3;
                    zIndex = 3;
                    xIntervalX = 1f;
                    xIntervalZ = 1f;
                    zIntervalX = -1.5f;
                    zIntervalZ = -1.5f;
                }
                else
                {
                    xIndex = 2;
                    zIndex = 2;
                    xIntervalX = 1.5f;
                    xIntervalZ = 1.5f;
                    zIntervalX = -1f;
                    zIntervalZ = -1f;
                }
            }

            CastleArmyIdle army;
            Vector3 position = Vector3.zero;
            // Lays out xIndex by zIndex soldiers, each drawn from the pool under armyRes; e.g. 2
            // by 3 gives six.
            for (x = 0; x < xIndex; ++x)
            {
                for (z = 0; z < zIndex; ++z)
                {
                    army = idlePool.Get(armyRes);
                    position.x = x * xIntervalX + zIntervalX;
                    position.z = z * xIntervalZ + zIntervalZ;
                    army.SetData(config, position, mTransform);
                    armyList.Add(army);
                }
            }
        }
    }
}
