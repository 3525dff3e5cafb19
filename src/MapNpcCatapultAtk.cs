/*
 * Keeps the stones a catapult has launched. Each stone comes from the pool at stoneParent, aimed
 * at endTf's current world position, and each frame Update steps the live ones and returns
 * finished ones to the pool. SetData must run before Update, as it creates the list Update reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNpcCatapultAtk : MonoBehaviour
{
    private List<MapNpcStone> stoneList;
    private Transform stoneParent;
    private Transform endTf;

    public void SetData(Transform stoneParent, Transform endTf)
    {
        this.stoneParent = stoneParent;
        this.endTf = endTf;
        stoneList = new List<MapNpcStone>();
    }

    private void Update()
    {
        int length = stoneList.Count;
        if (length > 0)
        {
            MapNpcStone curMapNpcStone;
            for (int i = 0; i < length; i++)
            {
                curMapNpcStone = stoneList[i];
                // Removing shrinks the list, so length is lowered to stay within its bounds.
                if (curMapNpcStone.isRemove)
                {
                    curMapNpcStone.Clear();
                    stoneList.Remove(curMapNpcStone);
                    length--;
                }
                else
                {
                    curMapNpcStone.Update();
                }
            }
        }
    }

    private void AddAtkEft()
    {
        GameObject stoneGo = PoolManager.Instance.GetAtPool("MapNpcCatapult", "MapNpcStone", stoneParent);
        GameUtils.ResetShader(stoneGo);
        MapNpcStone mapNpcStone = new MapNpcStone(stoneGo);

        // Unlike arrows, the target is not jittered; every stone flies to endTf as it stands.
        mapNpcStone.Start(stoneParent.position, endTf.position);

        stoneList.Add(mapNpcStone);
    }

    /// <summary>
    /// Returns each stone's object through its Clear; the list stays usable afterward.
    /// </summary>
    public void Clear()
    {
        int length = stoneList.Count;

        for (int i = 0; i < length; i++)
        {
            stoneList[i].Clear();
        }
        stoneList.Clear();

    }
}
