/*
 * Keeps particle effects on a tile container, one slot per kind. Each Check method adds its
 * particle when the flag is true and the slot is empty, and removes it when the flag is false, so
 * repeated calls with the same flag leave a single effect. RemoveEffect releases a slot through
 * ParticleManager and nulls it; Clear empties every slot, and Dispose also drops the container.
 * MapGrid calls these from SetData, attack events and its own Clear and Dispose.
 */
using UnityEngine;
using slg.protocol;

//Eft_chengqiangbaozha ==gate break down

public class MapGridEffect
{
    //容器
    private Transform container;
    /// <summary>
    /// castleFire is shared by CheckFire and CheckBroke, so only one fire effect exists at a time,
    /// and a false flag to either call removes it.
    /// </summary>
    private ParticleEntity castleFire;
    private ParticleEntity freeWar;
    private ParticleEntity whiteFlag;
    private ParticleEntity reverseSpy;
    private ParticleEntity underAtk;
    private ParticleEntity allianceCastleBuilding;
    private ParticleEntity AcitivityEft;

    public MapGridEffect(Transform container)
    {
        this.container = container;
    }

    /// <summary>
    /// 建筑物烧光特效
    /// </summary>
    /// <param name="isFire"></param>
    public void CheckFire(bool isFire)
    {
        if (isFire)
        {
            //创建烧建筑的特效
            if (castleFire == null)//没有才创建
            {
                // Tracked effects pass -1 and stay until RemoveEffect releases them.
                castleFire = ParticleManager.Instance.Add("Eft_fire", "Eft_fire", -1, container);
            }
        }
        else
        {
            //删除
            RemoveEffect(ref castleFire);
        }
    }

    /// <summary>
    /// 破损/破损,联盟建筑特效(无主)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isBroken"></param>
    public void CheckBroke(AllianceWarGridType type, bool isBroken)
    {
        if (isBroken)
        {
            // An existing fire is kept even if its type differs; types other than PLAYER, BASE and
            // GATE create nothing.
            if (castleFire == null)
            {
                if (type == AllianceWarGridType.PLAYER)
                {
                    castleFire = ParticleManager.Instance.Add("Eft_fire", "Eft_fire", -1, container);
                }
                else if (type == AllianceWarGridType.BASE)
                {
                    castleFire = ParticleManager.Instance.Add("Eft_lianmengfire", "Eft_lianmengfire", -1, container);
                }
                else if (type == AllianceWarGridType.GATE)
                {
                    castleFire = ParticleManager.Instance.Add("Eft_lianmengmenfire", "Eft_lianmengmenfire", -1, container);
                }
            }
        }
        else
        {
            RemoveEffect(ref castleFire);
        }
    }

    public void OnGateBroken()
    {
        // Not stored in a slot, so Clear never removes it; it passes 2f where tracked effects pass
        // -1.
        ParticleManager.Instance.Add("Eft_chengqiangbaozha", "Eft_chengqiangbaozha", 2f, container, true);
    }

    /// <summary>
    /// 免战特效
    /// </summary>
    /// <param name="isFreeWar"></param>
    public void CheckFreeWar(bool isFreeWar, MapGridType type)
    {
        if (isFreeWar)
        {
            if (freeWar == null)
            {            
               freeWar=ParticleManager.Instance.Add("Eft_WarProtect", "Eft_WarProtect", -1, container);
                // Scale 3 for small imperial cities, 1 for every other type.
                if(type == MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY)
                {
                    Vector3 scale = Vector3.one;
                    scale.x = scale.y = scale.z = 3;
                    freeWar.SetScale(scale);
                }
                else
                {
                    Vector3 scale = Vector3.one;
                    scale.x = scale.y = scale.z = 1;
                    freeWar.SetScale(scale);
                }
            }
            // The scale is applied again on every call, so a later type change resizes the
            // existing effect.
            if(freeWar!=null)
            {
                if (type == MapGridType.MAP_GRID_SMALL_IMPERIAL_CITY)
                {
                    Vector3 scale = Vector3.one;
                    scale.x = scale.y = scale.z = 3;
                    freeWar.SetScale(scale);
                }
                else
                {
                    Vector3 scale = Vector3.one;
                    scale.x = scale.y = scale.z = 1;
                    freeWar.SetScale(scale);
                }
            }
        }
        else
        {
            RemoveEffect(ref freeWar);
        }
    }

    /// <summary>
    /// 英雄广场特效
    /// </summary>
    /// <param name="type"></param>
    /// <param name="eftScale"></param>
    public void CheckAcitivityEft(int type, float eftScale)
    {
        // Created only once; eftScale applies only at creation, and later calls leave the effect
        // unchanged.
        if(AcitivityEft == null)
        {
            AcitivityEft = ParticleManager.Instance.Add("Eft_yingxiong guangquan_Map", "Eft_yingxiong guangquan_Map", -1, container);
            Vector3 scale = Vector3.one;
            scale.x = scale.y = scale.z = eftScale;
            AcitivityEft.SetScale(scale);
        }
    }

    /// <summary>
    /// 白旗特效,完成采集
    /// </summary>
    /// <param name="isFlag"></param>
    public void CheckWhiteFlag(bool isFlag)
    {
        if (isFlag)
        {
            if (whiteFlag == null)
            {
                whiteFlag = ParticleManager.Instance.Add("Eft_WhiteFlag", "Eft_WhiteFlag", -1, container);
                // A fixed local offset from the container sets where the flag appears on the
                // model.
                Vector3 v3;
                v3.x = -0.01F;
                v3.y = 0.28f;
                v3.z = 0.01f;
                whiteFlag.SetPosition(v3);
            }
        }
        else
        {
            RemoveEffect(ref whiteFlag);
        }
    }

    /// <summary>
    /// 反侦察保护状态
    /// </summary>
    /// <param name="isReverseSpy"></param>
    public void CheckReverseSpy(bool isReverseSpy)
    {
        if (isReverseSpy)
        {
            if (reverseSpy == null)
            {
                reverseSpy = ParticleManager.Instance.Add("Eft_WarFog", "Eft_WarFog", -1, container);
            }
        }
        else
        {
            RemoveEffect(ref reverseSpy);
        }
    }

    /// <summary>
    /// 联盟建筑正在建造中的效果
    /// </summary>
    /// <param name="isBuilding"></param>
    public void CheckAllianceBuild(bool isBuilding)
    {
        if (isBuilding)
        {
            if (allianceCastleBuilding == null)
            {
                // Uses the same particle as the reverse spy shield. Clear also removes this
                // effect.
                allianceCastleBuilding = ParticleManager.Instance.Add("Eft_WarFog", "Eft_WarFog", -1, container);
            }
        }
        else
        {
            RemoveEffect(ref allianceCastleBuilding);
        }
    }

    //受攻击效果
    public void UnderAtk(string eftName)
    {
        // Sound and particle appear only while no hit effect is active, so repeated hits do not
        // stack until RemoveUnderAtk or Clear empties the slot.
        if (underAtk == null)
        {
            SoundManager.Instance.PlaySound(206);
            underAtk = ParticleManager.Instance.Add(eftName, eftName, -1, container, true);
        }
    }

    //移除攻击效果
    public void RemoveUnderAtk()
    {
        RemoveEffect(ref underAtk);
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void Clear()
    {
        RemoveEffect(ref castleFire);
        RemoveEffect(ref freeWar);
        RemoveEffect(ref whiteFlag);
        RemoveEffect(ref reverseSpy);
        RemoveEffect(ref underAtk);
        // allianceCastleBuilding is removed here too.
        RemoveEffect(ref allianceCastleBuilding);
        RemoveEffect(ref AcitivityEft);
    }

    /// <summary>
    /// 删除资源
    /// </summary>
    public void Dispose()
    {
        Clear();

        container = null;
    }

    /// <summary>
    /// 移除特效
    /// </summary>
    private void RemoveEffect(ref ParticleEntity data)
    {
        // The ref parameter lets the caller's own field be nulled, so the matching Check method
        // can create the effect again.
        if (data != null)
        {
            ParticleManager.Instance.Remove(data);
            data = null;
        }
    }
}
