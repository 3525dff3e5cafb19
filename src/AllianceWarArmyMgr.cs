/*
 * Keeps one pooled map object for each march whose computed position lies inside the MapUtils view
 * rectangle, and removes the march's army once it moves outside. Armies are keyed by march id in
 * armyDic, and their GameObjects come from a stack that AddToPool fills and GetAtPool drains.
 * GetAtPool creates a MapArmy prefab under the container only when the stack is empty. The
 * selected march id persists between updates, so each SetArmy re-applies the selection and
 * RemoveArmy drops it when that march goes away. Dispose disposes the live armies and destroys the
 * pooled objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllianceWarArmyMgr
{
    private Transform container;

    private Dictionary<long, AllianceWarArmy> armyDic;
    private Stack<GameObject> armyPool;
    /// <summary>
    /// Id of the selected march; 0 means none, and SelectArmy treats only positive ids as a
    /// selection.
    /// </summary>
    private long selectId;
    /// <summary>
    /// Army currently handed to the operate panel; CheckArmy reads its position while it is set.
    /// </summary>
    private AllianceWarArmy operateArmy;
    /// <summary>
    /// Set on every SetSelectArmy call that gets past the view check, including a clearing call;
    /// nothing in this class reads it.
    /// </summary>
    private float reqsTime;

    public AllianceWarArmyMgr(Transform container)
    {
        this.container = container;

        armyDic = new Dictionary<long, AllianceWarArmy>();
        armyPool = new Stack<GameObject>();
    }

    public void SetArmy(WarMarchData marchData)
    {
        Vector3 armyPos = DatabaseManager.AllianceWarDatabase.GetArmyPos(marchData);
        AllianceWarArmy army;
        // Leaves army null for a march that is not on the map yet.
        armyDic.TryGetValue(marchData.marchId, out army);
        // Visibility is tested with the x and z of the world position; a march that leaves the
        // rectangle is removed, not hidden.
        if (MapUtils.IsPointRect(armyPos.x, armyPos.z, MapUtils.rectLeftTopX, MapUtils.rectLeftTopY, MapUtils.rectRightBottomX, MapUtils.rectRightBottomY))
        {
            if (army == null)
            {
                GameObject obj = GetAtPool();
                // The object is named after the march id, e.g. march 1024 gives a GameObject named
                // "1024".
                obj.name = marchData.marchId.ToString();
                army = AllianceWarArmy.Create(obj, this);
                armyDic.Add(marchData.marchId, army);
            }
            army.SetData(marchData, Global.MainCameraTF);
            // Re-applies the stored selection so the operate panel gets fresh data after each
            // update; with selectId 0 this does nothing.
            SelectArmy(selectId);
        }
        else
        {
            RemoveArmy(marchData.marchId);
        }
    }

    public void RemoveArmy(long marchId)
    {
        AllianceWarArmy army;
        if (armyDic.TryGetValue(marchId, out army))
        {
            armyDic.Remove(marchId);
            army.Clear();
        }
        // Runs even when the march was not in armyDic, so the selection is dropped in either case.
        if (selectId == marchId)
        {
            SetSelectArmy(null);
            selectId = 0;
        }
    }

    public AllianceWarArmy GetArmy(long marchId)
    {
        AllianceWarArmy army;
        armyDic.TryGetValue(marchId, out army);
        return army;
    }

    public List<long> GetArmys()
    {
        // Returns a copy of the keys, so callers can remove armies while walking the result.
        return new List<long>(armyDic.Keys);
    }

    public void SelectArmy(long marchId)
    {
        selectId = marchId;
        if (selectId > 0)
        {
            AllianceWarArmy army;
            // An unknown id resets selectId to 0 but still calls SetSelectArmy with null, which
            // clears the panel's army.
            if (!armyDic.TryGetValue(marchId, out army))
            {
                selectId = 0;
            }
            SetSelectArmy(army);
        }
    }

    public void SetSelectArmy(AllianceWarArmy allianceWarArmy)
    {
        // A non-null army can only be selected while AllianceWarMainView is shown; otherwise the
        // method logs and returns with operateArmy and reqsTime unchanged.
        if (allianceWarArmy != null && !UIManager.Instance.IsShow("AllianceWarMainView"))
        {
            GameUtils.LogError("在非主界面打开AllianceWarOperate");
            return;
        }
        operateArmy = allianceWarArmy;
        reqsTime = Time.realtimeSinceStartup;
        if (operateArmy != null)
        {
            UIHelper.SetAllianceWarOperate("SetArmy", new object[] { operateArmy.marchData, operateArmy.mTransform });
        }
    }

    /// <summary>
    /// Writes the selected army's current position into position and returns true; with nothing
    /// selected it returns false and leaves position untouched.
    /// </summary>
    public bool CheckArmy(ref Vector3 position)
    {
        if (operateArmy != null && operateArmy.marchData != null)
        {
            position = DatabaseManager.AllianceWarDatabase.GetArmyPos(operateArmy.marchData);
            return true;
        }
        return false;
    }

    public void SetArmyAttack(slg.protocol.MarchResultPush data)
    {
        // Attack visuals draw on the same pool as armies but are not stored in armyDic.
        GameObject obj = GetAtPool();
        obj.name = "ArmyAttack";
        AllianceWarArmyAttack armyAttack = new AllianceWarArmyAttack(obj, this);
        armyAttack.SetData(data);
    }

    public void RemoveArmyAttack(MapArmyAttack mapArmyAttack)
    {
        mapArmyAttack.Dispose();
        mapArmyAttack = null;
    }

    public void Dispose()
    {
        container = null;
        if (armyDic != null)
        {
            foreach (AllianceWarArmy item in armyDic.Values)
            {
                item.Dispose();
            }
            armyDic.Clear();
        }
        if (armyPool != null)
        {
            while (armyPool.Count > 0)
            {
                GameObject.DestroyImmediate(armyPool.Pop());
            }
            armyPool.Clear();
            armyPool = null;
        }
    }

    public void AddToPool(GameObject obj)
    {
        // Objects are deactivated on return and reactivated in GetAtPool.
        obj.SetActive(false);
        armyPool.Push(obj);
    }

    public GameObject GetAtPool()
    {
        GameObject obj;
        if (armyPool.Count > 0)
        {
            obj = armyPool.Pop();
        }
        else
        {
            obj = ResourceManager.Instance.GetResourceGO("MapArmy", "MapArmy");
            // Only newly created objects are parented here; pooled ones keep the container they
            // got when they were created.
            obj.transform.parent = container;
        }
        obj.SetActive(true);
        return obj;
    }
}
