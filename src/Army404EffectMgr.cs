/*
 * Keeps the Model child hovering on a sine wave until death, then sinks it and fades its renderers
 * out. Init records the rest position and sets every renderer's _TransVal to 1, DeadEffectPlay
 * starts the DeathTime countdown, and Update and SetDeathDespose consume it.
 */
using UnityEngine;

public class Army404EffectMgr : UnitEffectMgrBase {

    private float perRadian = 0.1f;
    private float radius = 0.1f;
    private float radian;
    private Vector3 oldPos;
    private Transform ModelTf;

    private Renderer[] renders;
    private float DeathTime;

    public override void Init(Transform unitTf) {
        base.Init(unitTf);
        ModelTf = unitTf.transform.Find("Model");
        oldPos = ModelTf.localPosition;
        renders = gameObject.GetComponentsInChildren<Renderer>();
        // Parked above 2 so Update stays idle until DeadEffectPlay arms the countdown.
        DeathTime = 100;
        if (renders != null) {
            for (int i = 0; i < renders.Length; ++i) {
                renders[i].material.SetFloat("_TransVal", 1.0f);
            }
        }
    }

    public override void DeadEffectPlay() {
        base.DeadEffectPlay();

        DeathTime = 2;
        if (renders != null) {
            for (int i = 0; i < renders.Length; ++i) {
                // Sprite renderers and objects whose names start with NoC_ keep their current
                // shader.
                if (!(renders[i] is SpriteRenderer) && !renders[i].name.StartsWith("NoC_")) {
                    renders[i].material.shader = Shader.Find("Unlit/Texture Trans");
                }
            }
        }
    }

    void Update() {
        if (DeathTime <= 2 && DeathTime > 0) {
            DeathTime -= Time.deltaTime * 2;
            ModelTf.position = new Vector3(ModelTf.position.x, ModelTf.position.y - 20 / (1.0f / Time.deltaTime), ModelTf.position.z);
            if (DeathTime <= 1 && DeathTime > 0) {
                SetDeathDespose();
            }
        }
    }

    //出现飞机在空中浮动
    private void FixedUpdate() {
        if (unitAction != UnitState.Death) {
            SetFlyHigh();
        }
    }

    //设置飞机在空中浮动
    private void SetFlyHigh() {
        // A step of 0.1 per fixed update gives a period of about 63 steps, roughly 1.26 s at
        // Unity's default 0.02 s fixed timestep.
        radian += perRadian;
        float dy = 10f * Mathf.Sin(radian) * radius;
        if (ModelTf != null) {
            ModelTf.localPosition = oldPos + new Vector3(0, dy, 0);
        }
    }


    //设置模型逐渐消失死亡
    void SetDeathDespose()
    {
        if (renders != null)
        {
            for (int i = 0; i < renders.Length; ++i)
            {
                // DeathTime falls from 1 toward 0 here, so _TransVal tracks the remaining half of
                // the countdown.
                renders[i].material.SetFloat("_TransVal", DeathTime);
            }
        }
    }
}
