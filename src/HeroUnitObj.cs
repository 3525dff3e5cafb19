/*
 * Hero unit that adds a ring effect in SetData and later tints that effect's particles by team.
 * Units under a BattleBoss2 parent get an extra pivot inserted above the Dummy011 model node.
 * OnUpdate swings that pivot so the model's yaw trails the grandparent's yaw at a capped rate.
 * Dispose moves Dummy011 back and destroys the pivot before the base returns the object to the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroUnitObj : UnitObjBase
{
    private ParticleEntity entity;
    private eUnitTeam team;
    private int color;
    private GameObject boss2RotateRoot;
    private float boss2DelayRotateY;
    private int timerId = -1;


    public HeroUnitObj(GameObject gameObject)
        : base(gameObject)
    {
        // If an earlier setup already moved Dummy011 under the pivot, the direct Model/Dummy011
        // lookup fails and the existing boss2RotateRoot is reused.
        if (gameObject.transform.parent.gameObject.name.StartsWith("BattleBoss2", System.StringComparison.OrdinalIgnoreCase))
        {
            Transform dummy011 = transform.Find("Model/Dummy011");
            if (dummy011 != null)
            {
                boss2RotateRoot = new GameObject("boss2RotateRoot");
                boss2RotateRoot.transform.SetParent(dummy011.parent, false);
                dummy011.SetParent(boss2RotateRoot.transform, false);
            }
            else
            {
                boss2RotateRoot = transform.Find("Model/boss2RotateRoot").gameObject;
            }
            // Starting the lagged yaw at the current grandparent yaw means the model does not
            // swing on the first frame.
            boss2DelayRotateY = transform.parent.parent.localRotation.eulerAngles.y;
        }
    }
    
    public override void SetData(eUnitTeam team, string prefabRes, int color)
    {
        this.team = team;
        this.color = color;
        this.color = UnityEngine.Random.Range(1, 7);
        base.SetData(team, prefabRes, color);
        entity = unitEffectMgr.AddContinueEft("Eft_yingxiong guangquan", transform);
        // Repeating 0.05 s timer; timerId is passed by ref so TimerCallback can remove the timer
        // once the tint has been applied.
        TimerManager.Instance.Add(ref timerId, TimerCallback, 0.05f, 15, true);
    }

    private void TimerCallback(int n)
    {
        if (entity != null && entity.psList != null)
        {
            foreach (ParticleSystem ps in entity.psList)
            {
                ps.startColor = GetHeroColor();
                // Simulating 0.1 s without a restart pushes the new start colour into particles
                // that are already visible; Simulate leaves the system paused, so Play resumes it.
                ps.Simulate(0.1f, true, false);
                ps.Play();
            }
            // The timer is removed only after the entity and its particle list were found, so
            // earlier ticks without them simply try again on the next tick.
            TimerManager.Instance.Remove(ref timerId);
        }
    }

    public override void SetDeath()
    {
        base.SetDeath();
        if (entity.transform != null)
        {
            entity.transform.gameObject.SetActive(false);
        }
    }

    public override void OnUpdate(float delta, float lerpPassTime)
    {
        base.OnUpdate(delta, lerpPassTime);
        float degree = transform.parent.parent.localRotation.eulerAngles.y;
        if (boss2RotateRoot != null)
        {
            //让模型旋转慢下来
            float absDegree = System.Math.Abs(boss2DelayRotateY - degree);
            // Example: lag 350, degree 10, delta 0.02 gives a 5.4 step against a raw gap of 340;
            // dt = (10 + 360 - 350) % 360 = 20, which is at most 180, so the lag rises to 355.4,
            // the shorter way across 0.
            if (absDegree > 0.1f)
            {
                float dtDegree = 270 * delta;
                if (dtDegree >= absDegree)
                {
                    boss2DelayRotateY = degree;
                }
                else
                {
                    // dt is the gap from the lag forward to the target in 0..360; up to 180 the
                    // lag increases, otherwise it decreases, so it takes the shorter way round.
                    float dt = (degree + 360 - boss2DelayRotateY) % 360;
                    if (dt <= 180)
                    {
                        boss2DelayRotateY += dtDegree;
                    }
                    else
                    {
                        boss2DelayRotateY -= dtDegree;
                    }
                    // Wraps the lag back into 0..360 after stepping past 0 or 360.
                    boss2DelayRotateY = (boss2DelayRotateY + 360) % 360;
                }
            }
            // The pivot is set every frame, as an absolute angle, to the lag's offset from the
            // group's yaw, so the model holds the lagged yaw and is back at rest once it catches up.
            boss2RotateRoot.transform.localRotation = Quaternion.Euler(0, boss2DelayRotateY - degree, 0);
        }
    }


    /// <summary>
    /// The colour depends only on team: one fixed colour for the local player's team and another
    /// for every other team.
    /// </summary>
    private Color GetHeroColor()
    {
        if (team == BattleGlobalData.Instance.myTeam)
        {
            return GameUtils.StringToColor("87B5FF");
        }
        else
        {
            return GameUtils.StringToColor("FF2B30");
        }
    }

    public override void Dispose()
    {
        //类似的，在构造函数里面对transform操作，但是在Dispose里过早回收了，因此报错
        if (gameObject.transform.parent.gameObject.name.StartsWith("BattleBoss2", System.StringComparison.OrdinalIgnoreCase))
        {
            // The nodes are looked up by path here because the pivot must be undone before
            // base.Dispose pools the object and clears transform.
            Transform dummy011 = transform.Find("Model/boss2RotateRoot/Dummy011");
            Transform boss2RotateRoot = transform.Find("Model/boss2RotateRoot");

            if (dummy011 != null)
            {
                // Dummy011 goes back under the pivot's parent, so the pooled object regains its
                // prefab hierarchy and a later constructor can build a new pivot.
                dummy011.transform.SetParent(boss2RotateRoot.parent, false);
                GameObject.Destroy(boss2RotateRoot.gameObject);
            }
        }
        base.Dispose();
    }
}
