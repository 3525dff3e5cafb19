/*
 * Resolves a role's idle and dead shadow sprite and atlas names through GameUtils, stores them in
 * the public fields and applies them to this transform. Init takes the role from the grandparent's
 * name. SnowManInit takes it from the direct parent's name, which fits a snowman Model one level
 * under its root. When no role name resolves, the fields keep their current values.
 */
using UnityEngine;

/// <summary>
/// Class for handel shadow name
/// </summary>
public class UnitShadowName : MonoBehaviour
{
    //死亡时阴影图片名
    public string DeadShadow;

    //空闲时阴影图片名
    public string IdleShadow;

    //死亡时英雄阴影图集
    public string DeadShadowPack;

    //空闲时英雄阴影图集
    public string IdleShadowPack;
    //初始化
    public void Init()
    {
        string[] result = null;
        if (transform.parent != null)
        {
            // Whenever a parent exists, a grandparent is also required.
            string parentName = transform.parent.parent.name;
            result = GameUtils.GetRoleName(parentName);
        }
        if (result != null && result.Length > 0)
        {
            GameUtils.GetIdleShadowResName(result[0], ref IdleShadow, ref IdleShadowPack);
            GameUtils.GetDeadShadowResName(result[0], ref DeadShadow, ref DeadShadowPack);
            //让图片匹配图集的某个图片
            GameUtils.SetIdleShadow(transform, result[0], IdleShadow, IdleShadowPack);
            GameUtils.SetDeadShadow(transform, result[0], DeadShadow, DeadShadowPack);
        }
    }
    public void SnowManInit()
    {
        string[] result = null;
        if (transform.parent != null)
        {
            string parentName = transform.parent.name;
            result = GameUtils.GetRoleName(parentName);
        }
        if (result != null && result.Length > 0)
        {
            GameUtils.GetIdleShadowResName(result[0], ref IdleShadow, ref IdleShadowPack);
            GameUtils.GetDeadShadowResName(result[0], ref DeadShadow, ref DeadShadowPack);
            GameUtils.SetIdleShadow(transform, result[0], IdleShadow, IdleShadowPack);
            GameUtils.SetDeadShadow(transform, result[0], DeadShadow, DeadShadowPack);
        }
    }
}
