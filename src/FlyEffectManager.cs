/*
 * Singleton holding fly effects keyed by integer type. RegData records each type's target
 * transform and optional particle name, PlayPos and PlayTF create FlyEffect instances toward that
 * target, and Update advances them and clears those that flagged removal. PlayPos needs both a
 * target and a particle registered for the type and otherwise does nothing; PlayTF needs only the
 * target.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class FlyEffectManager
{

    public static readonly FlyEffectManager Instance = new FlyEffectManager();
    private Dictionary<int, Transform> targetDic;
    private Dictionary<int, string> particleDic;
    private List<FlyEffect> flyEftList;
    [NoToLua]
    public FlyEffectManager()
    {
        targetDic = new Dictionary<int, Transform>();
        particleDic = new Dictionary<int, string>();
        flyEftList = new List<FlyEffect>();        
    }

    [NoToLua]
    public void Update()
    {
        // RemoveAt shifts later items down, so i stays put and count drops; an effect is cleared
        // on the Update after the one in which it set isRemove.
        int count = flyEftList.Count;
        if (count > 0)
        {
            FlyEffect item;
            int i = 0;
            while (i < count)
            {
                item = flyEftList[i];
                if (item.isRemove)
                {
                    flyEftList.RemoveAt(i);
                    item.Clear();
                    count--;
                }
                else
                {
                    item.Update();
                    i++;
                }
            }
        }
    }

   public void RegData(int type,Transform target, string particle = null)
    {
        // Registering a type again replaces its target, while a null or empty particle name leaves
        // any earlier particle entry in place.
        targetDic[type] = target;
        if(!string.IsNullOrEmpty(particle))
        {
            particleDic[type] = particle;
        }
    }

    public void PlayPos(int type, Vector3 startPos, FlyEffect.CallBack callBack = null)
    {
        Transform target;
        string particleStr;
        if (targetDic.TryGetValue(type, out target) && particleDic.TryGetValue(type, out particleStr))
        {
            ParticleEntity particle = ParticleManager.Instance.Add(particleStr, particleStr, -1, Global.gameEffect, false);
            FlyEffect item = new FlyEffect(type, particle, startPos, target, callBack);
            flyEftList.Add(item);
        }
    }

    public void PlayXYZ(int type,float x,float y,float z, FlyEffect.CallBack callBack = null)
    {
        PlayPos(type, new Vector3(x,y,z), callBack);
    }

    public void PlayTF(int type, Transform transform, FlyEffect.CallBack callBack = null, int maxPoint = 40)
    {
        Transform target;
        if (targetDic.TryGetValue(type, out target))
        {
            FlyEffect item = new FlyEffect(type, transform, target, callBack, maxPoint);
            flyEftList.Add(item);
        }
    }


    /// <summary>
    /// Runs each pending callback through FlyEffect.Clear before emptying the list; Dispose also
    /// forgets all registrations.
    /// </summary>
    public void Clear()
    {
        for (int i = 0,count = flyEftList.Count; i < count; i++)
        {
            flyEftList[i].Clear();
        }
        flyEftList.Clear();
    }
    [NoToLua]
    public void Dispose()
    {
        Clear();
        targetDic.Clear();
        particleDic.Clear();
    }
}
/// <summary>
/// Type keys passed to RegData and the Play methods.
/// </summary>
public class FlyEffectType
{
    public const int Exp = 1;
    public const int FightPower = 2;
    public const int RankDamond = 3;
    public const int PrayProperty = 4;
}
