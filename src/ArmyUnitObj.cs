/*
 * Wraps a unit GameObject for army use by passing it to the UnitObjBase constructor.
 */
using UnityEngine;

/// <summary>
/// 军队使用的对象容器
/// </summary>
public class ArmyUnitObj : UnitObjBase
{
    public ArmyUnitObj(GameObject gameObject) : base(gameObject)
    {

    }
}
