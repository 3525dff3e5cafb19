/*
 * Bobs the Model child with a sine offset, and after death sinks it and writes a countdown into
 * material _TransVal. DeadEffectPlay sets DeathTime to 2 and swaps shaders. Update then lowers
 * DeathTime and moves the model down.
 */
using System;
using UnityEngine;

public class EliteArmy307EffectMgr : UnitEffectMgrBase
{
    private float radian = 0;
    private float perRadian = 0.1f;//针对帧频大概出来的参数
    private float radius = 0.1f;
    Vector3 oldPos;
    Transform ModelTf;
    Renderer[] renders;
    float DeathTime;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);

        ModelTf = unitTf.transform.Find("Model");
        oldPos = ModelTf.localPosition;
        renders = gameObject.GetComponentsInChildren<Renderer>();
        // 100 lies outside Update's (0, 2] window, so the death branch stays idle until
        // DeadEffectPlay sets 2.
        DeathTime = 100;
    }
    public override void DeadEffectPlay()
    {
        base.DeadEffectPlay();
        DeathTime = 2;
        if (renders != null)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                // Sprite renderers and renderers whose name starts with NoC_ keep their shader.
                // Renderer.material gives each renderer its own material instance.
                if (!(renders[i] is SpriteRenderer) && !renders[i].name.StartsWith("NoC_"))
                {
                    renders[i].material.shader = Shader.Find("Unlit/Texture Trans");
                }
            }
        }
    }
    void Update()
    {
        if (DeathTime <= 2 && DeathTime > 0)
        {
            DeathTime -= Time.deltaTime * 2;
            // 20 / (1 / deltaTime) equals 20 * deltaTime. At a deltaTime of 0.02, the model drops
            // 0.4 world units and DeathTime drops 0.04 in that frame, so the whole window lasts
            // one second.
            ModelTf.position = new Vector3(ModelTf.position.x, ModelTf.position.y - (20 / (1 / Time.deltaTime)), ModelTf.position.z);
            if (DeathTime <= 1&&DeathTime>0)
            {
                SetDeathDespose();
            }
        }
    }
    private void FixedUpdate()
    {
        // Outside action 7, this resets localPosition every physics step, which overwrites the
        // drop from Update.
        if (unitAction != 7)
        {
            SetFlyHigh();
        }

    }
    /// <summary>
    /// 默认改变Y值
    /// </summary>
    private void SetFlyHigh()
    {
        radian += perRadian;//弧度
        // 10 * 0.1 gives an amplitude of 1, so the model swings within 1 unit of its starting
        // local height.
        float dy = 10 * Mathf.Sin(radian) * radius;
        if (ModelTf != null)
        {
            ModelTf.localPosition = oldPos + new Vector3(0, dy, 0);
        }
    }
    private void SetDeathDespose()
    {
        if (renders != null)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                renders[i].material.SetFloat("_TransVal", DeathTime);
            }
        }
    }

}
