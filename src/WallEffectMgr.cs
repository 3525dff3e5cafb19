/*
 * Plays wall damage effects from hit points passed to OnUpdate: a smoke puff at a random offset
 * when hp changes, at most once per 0.5 s, and a single collapse effect once the recorded hp
 * reaches 0.
 */
using UnityEngine;
using System.Collections;

public class WallEffectMgr : MonoBehaviour
{

    Transform atkEftPos1;
    Transform atkEftPos2;
    float offsetY;
    float offsetX;
    /// <summary>
    /// A 0.5s cooldown gate for the smoke effect.
    /// </summary>
    bool canPlaySmoke = true;
    bool canPlayCollapse = true;
    float LastHp=99999;

    public void Init(Transform unitTf)
    {
        atkEftPos1 = transform.Find("EffectPos1");
        atkEftPos2 = transform.Find("EffectPos2");
        offsetY =0;
        offsetX = 0;

    }
    public void OnUpdate(float currentHp, float MaxHp)
    {
        if (currentHp != MaxHp && currentHp != LastHp && canPlaySmoke)
        {
            // The int overload of Random.Range excludes its maximum, so offsetY runs from 5 to 17
            // and offsetX from -25 to 24.
            offsetY = Random.Range(5, 18);
            offsetX = Random.Range(-25, 25);
            StartCoroutine(PlayEffect());
            // LastHp updates only when smoke plays, so a change during the cooldown is caught on a
            // later call, and the collapse waits for that update.
            LastHp = currentHp;
        }
        if (LastHp <= 0 && canPlayCollapse)
        {
            canPlayCollapse = false;
            SceneEffectMgr.AddTempSceneEffect("Eft_chengqiangtanta", atkEftPos2);

        }
    }
    IEnumerator PlayEffect()
    {
        canPlaySmoke = false;
        SceneEffectMgr.AddTempSceneEffectInWorldSpaceAddOffset("Eft_chengqiangyan", atkEftPos1, offsetX, offsetY, 0.0f, 0);
        yield return new WaitForSeconds(0.5f);
        canPlaySmoke = true;
    }
}
