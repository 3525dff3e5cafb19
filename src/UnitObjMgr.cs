/*
 * Keeps the scene objects for battle units, keyed by unit id, and updates them from messages. Init
 * subscribes to the game and battle events; RecvMsg unpacks each message's object array and passes
 * it to a handler that looks the unit up by id and quietly skips ids it does not hold. Animation
 * changes are queued instead of applied at once, and OnUpdate drains at most 100 of them after
 * ticking units and disposing deleted ones. OnUpdate also keeps the camera following a watched
 * hero at a fixed offset. Dispose removes every subscription made in Init and disposes all units.
 */
using FixedMath;
using System.Collections.Generic;
using UnityEngine;

public class UnitObjMgr : IMessage
{
    private Transform armyContainer;

    /// <summary>
    /// Every unit created by AddUnitObj, keyed by unit id; ids must be unique, since Dictionary.Add
    /// throws on a repeat.
    /// </summary>
    private Dictionary<int, UnitObjBase> unitObjDict;

    /// <summary>
    /// Ids gathered during the dictionary walk in OnUpdate and removed afterwards, because removing
    /// entries while enumerating a Dictionary throws.
    /// </summary>
    private List<int> deleteList;
    /// <summary>
    /// Each entry is a raw message array of unit id, action, sub state and frame-random flag; 400
    /// is only the starting capacity.
    /// </summary>
    private Queue<object[]> animQueue;

    /// <summary>
    /// 0 means no unit is being followed; set by SetCameraWatchPlayerHero and reset on
    /// battleObjOver.
    /// </summary>
    private int cameraWatchUnitId;
    /// <summary>
    /// Camera point minus the hero position when watching began, so following starts without a
    /// jump.
    /// </summary>
    private Vector3 cameraWatchObjectOffset;

    public UnitObjMgr(Transform armyContainer)
    {
        this.armyContainer = armyContainer;
        unitObjDict = new Dictionary<int, UnitObjBase>();
        deleteList = new List<int>();
        animQueue = new Queue<object[]>(400);
    }

    /// <summary>
    /// Must be called before messages arrive; each Add here has a matching Remove in Dispose.
    /// </summary>
    public void Init()
    {
        Message.Instance.Add((int)GameEvent.FOCUS_CHANGE, this);
        Message.Instance.Add((int)BattleEvent.unitObjAdd, this);
        Message.Instance.Add((int)BattleEvent.unitObjMove, this);
        Message.Instance.Add((int)BattleEvent.unitObjDeath, this);
        Message.Instance.Add((int)BattleEvent.unitObjChangeAnim, this);
        Message.Instance.Add((int)BattleEvent.unitObjChangeHp, this);

        Message.Instance.Add((int)BattleEvent.unitObjAnimSpeed, this);
        Message.Instance.Add((int)BattleEvent.unitObjFastRotate, this);
        Message.Instance.Add((int)BattleEvent.unitObjPlayPassiveSkillTrigger, this);
        Message.Instance.Add((int)BattleEvent.unitObjAddBuffAnim, this);
        Message.Instance.Add((int)BattleEvent.unitObjRemoveBuffAnim, this);
        Message.Instance.Add((int)BattleEvent.unitObjPlayHitEffect, this);
        Message.Instance.Add((int)BattleEvent.unitObjPlayDamageNum, this);
        Message.Instance.Add((int)BattleEvent.unitObjCameraWatchPlayerHero, this);
        Message.Instance.Add((int)BattleEvent.battleObjOver, this);

        Message.Instance.Add((int)BattleEvent.territoryBuffAnim, this);
    }

    public void OnUpdate(float delta)
    {
        if(unitObjDict != null)
        {
            // Units flagged IsDelete are not ticked; they are disposed in CheckDeleteUnitObj right
            // after the loop.
            foreach(UnitObjBase unitObj in unitObjDict.Values)
            {
                if (unitObj.IsDelete)
                {
                    deleteList.Add(unitObj.UnitId);
                }
                else
                {
                    unitObj.OnUpdate(delta);
                }
            }

            CheckDeleteUnitObj();

            // Runs after deletion, so queued changes for units just removed find no entry and are
            // dropped.
            CheckHandleAnimChange();
        }

        // The camera follows only while the watched unit is still in the dictionary; once the unit
        // is removed the camera stays where it was, but the id is kept.
        if(cameraWatchUnitId > 0 && unitObjDict.ContainsKey(cameraWatchUnitId))
        {
            Global.sceneCtrl.Point = unitObjDict[cameraWatchUnitId].GetGameObject().transform.position + cameraWatchObjectOffset;
            Global.sceneCtrl.SetCameraPosition(true);
        }
    }

    private void CheckDeleteUnitObj()
    {
        while(deleteList.Count > 0)
        {
            UnitObjBase unitObj;
            int deleteId = deleteList[0];
            deleteList.RemoveAt(0);

            if(unitObjDict.TryGetValue(deleteId, out unitObj))
            {
                unitObj.Dispose();
            }

            // Removed even when the lookup failed; Remove on a missing key does nothing, so
            // repeated ids are harmless.
            unitObjDict.Remove(deleteId);
        }
    }

    private void CheckHandleAnimChange()
    {
        // 有时 MsgQueue 会有几百个 MSG_UNIT_ANIM_CHANGE 发过来 影响帧数 这里一帧处理多少个
        int handleCountPerframe = 100;
        // Bounds this frame's work: with 250 entries queued, three frames handle 100, 100 and then
        // 50, in arrival order.
        int count = Mathf.Min(animQueue.Count, handleCountPerframe);
        for (int i = 0; i < count; i++)
        {
            object[] data = animQueue.Dequeue();
            // The unboxing casts need the message to carry exactly int, int, int and bool, or an
            // InvalidCastException is thrown.
            ChangeUnitAnim((int)data[0], (int)data[1], (int)data[2], (bool)data[3]);
        }
    }

    public void AddUnitObj(int unitId, eUnitTeam team, eUnitType unitType, string prefabRes, FixedMath.Vector2F pos, int color)
    {
        // The fixed-point position is converted by team with height 0.
        Vector3 posV3 = CBattleGridUtils.V2FToV3ByTeam(pos, 0f);

        GameObject objOrigin = CreateGameObject(unitId, prefabRes, team, posV3);

        UnitObjBase unitObj;

        // Hero and MonsterHero get HeroUnitObj, Building gets BuildingUnitObj set up through
        // InitBuilding, and every other type gets ArmyUnitObj.
        if (unitType == eUnitType.Hero || unitType == eUnitType.MonsterHero)
        {
            unitObj = new HeroUnitObj(objOrigin);
        }
        else if (unitType == eUnitType.Building)
        {
            BuildingUnitObj buildObj = new BuildingUnitObj();
            buildObj.InitBuilding(objOrigin);
            unitObj = buildObj;
        }
        else
        {
            unitObj = new ArmyUnitObj(objOrigin);
        }
        unitObj.SetData(unitType, unitId, team, prefabRes, color);

        unitObjDict.Add(unitId, unitObj);
    }

    private void UnitMove(int unitId, FixedMath.Vector2F rotate, FixedMath.Vector2F worldPos, float height, float animStandMoveSpeed)
    {
        UnitObjBase unitObj;
        // Move messages for buildings are ignored even when the id exists.
        if (unitObjDict.TryGetValue(unitId, out unitObj) && !(unitObj is BuildingUnitObj))
        {
            unitObj.SetMoveAnimSpeed(animStandMoveSpeed);

            // The rotation vector is converted with height 0; the position carries the message's
            // height.
            unitObj.SetUnitTf(CBattleGridUtils.V2FToV3ByTeam(rotate, 0f),
                CBattleGridUtils.V2FToV3ByTeam(worldPos, height));
        }
    }

    private void UnitFastRotate(int unitId, bool fastRotate)
    {
        UnitObjBase unitObj;
        if(unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.FastRotate = fastRotate;
        }
    }

    private void UnitPassiveSkillTrigger(int unitId, int skillId)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.PassiveSkillTrigger(skillId);
        }
    }

    private void UnitAddBuffAnim(int unitId, int buffId, string effect, int posType, float buffTime)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.AddBuffAnim(buffId, effect, posType, buffTime);
        }
    }

    private void UnitRemoveBuffAnim(int unitId, int buffId)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.RemoveBuffAnim(buffId);
        }
    }

    private void UnitAddTerritoryBuffAnim(int unitId, int buffId, string effect)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.AddTerritoryBuffAnim(buffId,effect);
        }
    }

    private void UnitPlayHitEffect(int unitId, FixedMath.Vector2F fromPos, string effectName)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.PlayHitEffect(CBattleGridUtils.V2FToV3ByTeam(fromPos, 0f), effectName);
        }
    }

    private void UnitPlayDamageNum(int unitId,int num)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.PlayDamageNum(num);
        }
    }

    private void UnitDeath(int unitId)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.SetDeath();
        }
    }

    private void ChangeUnitAnim(int unitId, int action, int subState, bool frameRandom)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.SetAnim(action, subState, frameRandom);
        }
    }

    private void SetUnitHp(int unitId, float currentHp, float maxHp)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.hpLogic.SetCurrentHp(currentHp, maxHp);
        }
    }

    private void SetUnitAnimSpeed(int unitId, float animSpeed)
    {
        UnitObjBase unitObj;
        if (unitObjDict.TryGetValue(unitId, out unitObj))
        {
            unitObj.SetAnimSpseed(animSpeed);
        }
    }

    private GameObject CreateGameObject(int unitId, string res, eUnitTeam team, Vector3 pos)
    {
        // The prefab name serves as both pool key and asset name; the object is parented under the
        // army container.
        GameObject obj = PoolManager.Instance.GetAtPool(res, res, armyContainer);
        GameUtils.ResetShader(obj);
        // Named prefab_unitId; SetCameraWatchPlayerHero finds heroes by this name's prefix.
        obj.name = res + "_" + unitId;
        Transform tf = obj.transform;
        tf.parent = armyContainer;
        
        // Own-team units get 0 degrees around Y and the other team 180, so the two sides face
        // opposite ways.
        int eulerY = (team == BattleGlobalData.Instance.myTeam) ? 0 : 180;
        tf.localPosition = pos;
        tf.localEulerAngles = Vector3.up * eulerY;

        return obj;
    }

    private void SetArmy2D(bool isLeft, Vector3 pos)
    {
    }

    private void SetCameraWatchPlayerHero()
    {
        foreach (KeyValuePair<int, UnitObjBase> pair in unitObjDict)
        {
            // If several names match, the last one enumerated wins; if none match, the previous
            // watch id stays.
            if (pair.Value.GetGameObject().name.StartsWith("BattleHero2"))
            {
                cameraWatchUnitId = pair.Value.UnitId;
                cameraWatchObjectOffset = Global.sceneCtrl.Point - pair.Value.GetGameObject().transform.position;
            }
        }

        // Disables free camera movement while following; battleObjOver resets the id but does not
        // set this flag back.
        Global.sceneCtrl.isCanMove = false;
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if (cmd == (int)GameEvent.FOCUS_CHANGE)
        {
            foreach (UnitObjBase unitObj in unitObjDict.Values)
            {
                unitObj.CameraChange();
            }
        }
        else if (cmd == (int)BattleEvent.unitObjAdd)
        {
            // Elements are id, team, type, prefab name and position; color is an optional sixth
            // element and defaults to 1.
            int color = 1;
            if(data.Length >= 6)
            {
                color = (int)data[5];
            }

            AddUnitObj((int)data[0], (eUnitTeam)data[1], (eUnitType)data[2], data[3].ToString(), (FixedMath.Vector2F)data[4],color);
        }
        else if (cmd == (int)BattleEvent.unitObjMove)
        {
            // Height and stand-move animation speed are optional Fix32 values at indices 3 and 4,
            // defaulting to 0 and 1; each is unboxed as Fix32 first and then converted to float.
            float height = 0f;
            if (data.Length >= 4)
            {
                Fix32 fHei = (Fix32)data[3];
                height = (float) fHei;
            }

            float animStandMoveSpeed = 1f;
            if(data.Length >= 5)
            {
                animStandMoveSpeed = (float)(Fix32)data[4];
            }

            UnitMove((int)data[0], (Vector2F)data[1], (Vector2F)data[2], height, animStandMoveSpeed);
        }
        else if (cmd == (int)BattleEvent.unitObjDeath)
        {
            UnitDeath((int)data[0]);
        }
        else if (cmd == (int)BattleEvent.unitObjChangeAnim)
        {
            // The array is queued as received and applied in later OnUpdate calls, not while
            // handling this message.
            animQueue.Enqueue(data);
        }
        else if (cmd == (int)BattleEvent.unitObjChangeHp)
        {
            SetUnitHp((int)data[0], (float)(Fix32)data[1], (float)(Fix32)data[2]);
        }
        else if (cmd == (int)BattleEvent.unitObjAnimSpeed)
        {
            SetUnitAnimSpeed((int)data[0], (float)(Fix32)data[1]);
        }
        else if(cmd == (int)BattleEvent.unitObjFastRotate)
        {
            UnitFastRotate((int)data[0], (bool)data[1]);
        }
        else if(cmd == (int)BattleEvent.unitObjPlayPassiveSkillTrigger)
        {
            UnitPassiveSkillTrigger((int)data[0], (int)data[1]);
        }
        else if(cmd == (int)BattleEvent.unitObjAddBuffAnim)
        {
            UnitAddBuffAnim((int)data[0], (int)data[1], (string)data[2], (int)data[3], (float)(Fix32)data[4]);
        }
        else if (cmd == (int)BattleEvent.unitObjRemoveBuffAnim)
        {
            UnitRemoveBuffAnim((int)data[0], (int)data[1]);
        }
        else if (cmd == (int)BattleEvent.territoryBuffAnim)
        {
            UnitAddTerritoryBuffAnim((int)data[0], (int)data[1], (string)data[2]);
        }
        else if(cmd == (int)BattleEvent.unitObjPlayHitEffect)
        {
            UnitPlayHitEffect((int)data[0], (FixedMath.Vector2F)data[1], (string)data[2]);
        }
        else if(cmd == (int)BattleEvent.unitObjPlayDamageNum)
        {
            // Damage numbers are shown only when Global.isRelease is false.
            if (!Global.isRelease)
            {
                UnitPlayDamageNum((int)data[0], (int)data[1]);
            }
        }
        else if(cmd == (int)BattleEvent.unitObjCameraWatchPlayerHero)
        {
            SetCameraWatchPlayerHero();
        }
        else if(cmd == (int)BattleEvent.battleObjOver)
        {
            // Camera following ends from the next OnUpdate.
            cameraWatchUnitId = 0;
        }
    }

    public void Dispose()
    {
        armyContainer = null;

        Message.Instance.Remove((int)GameEvent.FOCUS_CHANGE, this);

        Message.Instance.Remove((int)BattleEvent.unitObjAdd, this);
        Message.Instance.Remove((int)BattleEvent.unitObjMove, this);
        Message.Instance.Remove((int)BattleEvent.unitObjDeath, this);
        Message.Instance.Remove((int)BattleEvent.unitObjChangeAnim, this);
        Message.Instance.Remove((int)BattleEvent.unitObjChangeHp, this);

        Message.Instance.Remove((int)BattleEvent.unitObjAnimSpeed, this);
        Message.Instance.Remove((int)BattleEvent.unitObjFastRotate, this);
        Message.Instance.Remove((int)BattleEvent.unitObjPlayPassiveSkillTrigger, this);
        Message.Instance.Remove((int)BattleEvent.unitObjAddBuffAnim, this);
        Message.Instance.Remove((int)BattleEvent.unitObjRemoveBuffAnim, this);
        Message.Instance.Remove((int)BattleEvent.unitObjPlayHitEffect, this);
        Message.Instance.Remove((int)BattleEvent.unitObjPlayDamageNum, this);
        Message.Instance.Remove((int)BattleEvent.unitObjCameraWatchPlayerHero, this);
        Message.Instance.Remove((int)BattleEvent.battleObjOver, this);

        Message.Instance.Remove((int)BattleEvent.territoryBuffAnim, this);

        // Units are disposed and the dictionary emptied but kept, while deleteList and animQueue
        // are nulled.
        if (unitObjDict != null)
        {
            foreach (UnitObjBase unitObj in unitObjDict.Values)
            {
                unitObj.Dispose();
            }
            unitObjDict.Clear();
        }
        if (deleteList != null)
        {
            deleteList.Clear();
            deleteList = null;
        }
        if (animQueue != null)
        {
            animQueue.Clear();
            animQueue = null;
        }

    }
}
