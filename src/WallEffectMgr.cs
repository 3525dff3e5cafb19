using UnityEngine;
using System.Collections;

public class WallEffectMgr : MonoBehaviour
{

    Transform atkEftPos1;
    Transform atkEftPos2;
    float OffeceY;
    float OffeceX;
    /// <summary>
    /// This field hides UnityEngine.Time inside the class; it acts as a 0.5s cooldown gate for the
    /// smoke effect.
    /// </summary>
    bool Time = true;
    bool DeadTimeEffect = true;
    /// <summary>
    /// Starts high so the first damage below full HP counts as a change.
    /// </summary>
    float LastHp=99999;

    public void Init(Transform unitTf)
    {
        atkEftPos1 = transform.Find("EffectPos1");
        atkEftPos2 = transform.Find("EffectPos2");
        OffeceY =0;
        OffeceX = 0;

    }
    public void OnUpdate(float currentHp, float MaxHp)
    {
        // Smoke plays at most once per 0.5s and only when HP has changed; changes during the
        // cooldown are missed until the next change.
        if (currentHp != MaxHp && currentHp != LastHp && Time)
        {
            OffeceY = Random.Range(5, 18);
            OffeceX = Random.Range(-25, 25);
            StartCoroutine(PlayEffect());
            LastHp = currentHp;
        }
        // LastHp is updated only while the cooldown is open, so the collapse effect can wait until
        // a later update sees HP at or below 0.
        if (LastHp <= 0 && DeadTimeEffect)
        {
            DeadTimeEffect = false;
            SceneEffectMgr.AddTempSceneEffect("Eft_chengqiangtanta", atkEftPos2);

        }
    }
    IEnumerator PlayEffect()
    {
        Time = false;
        SceneEffectMgr.AddTempSceneEffectInWorldSpaceAddOffset("Eft_chengqiangyan", atkEftPos1, OffeceX, OffeceY, 0.0f, 0);
        yield return new WaitForSeconds(0.5f);
        Time = true;
    }
}
