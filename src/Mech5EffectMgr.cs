/*
 * Drives one flying unit's visuals: a sine bob of the model while alive, then on death a shader
 * swap, a steady sink and a fade. Init sets _TransVal to 1 on every child renderer material.
 * DeadEffectPlay is reached through the base SetAnimSubState when the action becomes 7, and it
 * arms a two-unit countdown that Update spends.
 */
using UnityEngine;

public class Mech5EffectMgr : UnitEffectMgrBase
{
    float perRadian = 0.1f;
    float radius = 0.05f;
    float radian;
    private Vector3 oldPos;
    Transform ModelTf;
    private Renderer[] renders = null;
    float DeathTime;
    public override void Init(Transform unitTf)
    {
        base.Init(unitTf);
        // Throws if this weapon path is absent under the unit; the model's starting local position
        // is kept so the bob always oscillates around it.
        throwWeaponGO = unitTf.transform.Find("Model/Dummy001/Sw_sea_harrier_fight/对象001").gameObject;
        ModelTf = unitTf.transform.Find("Model");
        oldPos = ModelTf.localPosition;
        renders = this.gameObject.GetComponentsInChildren<Renderer>();
        DeathTime = 100;
        if (renders != null)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                renders[i].material.SetFloat("_TransVal", 1.0f);
            }
        }
    }
    void ShowWeapon()
    {
        ShowThrowWeapon();
    }

    protected override void AttackFrameCallback()
    {
        if (this.subState == 0)
        {
            HideThrowWeapon();
        }
    }

    public override void DeadEffectPlay()
    {
        base.DeadEffectPlay();
        DeathTime = 2;
        if (renders != null)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                if (!(renders[i] is SpriteRenderer)
                    && !renders[i].name.StartsWith("NoC_"))
                {
                    renders[i].material.shader = Shader.Find("Unlit/Texture Trans");
                    renders[i].material.SetFloat("_TransVal", 1.0f);
                }
            }
        }
    }
    void Update()
    {
        if (this.unitAction == 7 && DeathTime > 0)
        {
            DeathTime -= Time.deltaTime * 2;
            // 20 / (1/dt * 2) equals 10*dt, so the model sinks 10 world units per second whatever
            // the frame rate.
            ModelTf.position = new Vector3(ModelTf.position.x, ModelTf.position.y - 20 / (1 / Time.deltaTime * 2), ModelTf.position.z);
            // DeathTime falls from 2 at twice real time: the first 0.5 s only sinks, and the next
            // 0.5 s also fades _TransVal from 1 toward 0.
            if (DeathTime <= 1)
            {
                SetDeathDespose();
            }
        }
    }

    void FixedUpdate()
    {
        if (this.unitAction != 7)
        {
            SetFlyHigh();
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
    private void SetFlyHigh()
    {
        this.radian += this.perRadian;
        // 20 * 0.05 = 1, so dy = sin(radian): a one-unit bob that repeats every 2π/0.1 ≈ 63 fixed
        // steps.
        float dy = (20 * Mathf.Sin(this.radian)) * this.radius;
        if (ModelTf != null)
        {
            ModelTf.localPosition = oldPos + new Vector3(0, dy, 0);
        }
    }
}
