/*
 * Drives one bullet's scene object from spawn to hit. Init binds the pooled object, a fly effect
 * and a ground shadow; SetData picks a mover and the flight time; OnUpdate advances the delayed
 * reveal, the mover, the self-timed hit and the followers on each frame. HitTarget spawns sound,
 * impact effects and camera shakes, gated by the flags that SetHitEffect stores. The owning
 * manager calls SetData after Init and SetHitEffect before any hit, and Dispose drops scene and
 * group references so tracking stops.
 */
using UnityEngine;

public class BulletObjBase {
    /// <summary>
    /// Set only for bullets that time their own hit; OnUpdate calls back through it when the flight
    /// time is used up and then clears it.
    /// </summary>
    public BulletObjMgr bulletObjMgr { get; set; }

    public Transform transform { get; private set; }
    public bool autoHitEffect { get; set; }

    /// <summary>
    /// 是否删除的bullet
    /// </summary>
    public bool IsDelete { get; set; }

    protected int bulletId;

    protected GameObject gameObject;
    private BattleGroupMgr battleGroupMgr;
    private int targetId;
    /// <summary>
    /// Tracking is on only when this is positive; Dispose sets -1 so GetNeedFixTargetPos stops
    /// reporting a position.
    /// </summary>
    private int IsBulletTrack;

    protected string bulletRes;
    protected float gravity;

    public Vector3 bulletHitOffset;
    protected string hitEffectRes;
    protected BulletMoveBase moveCtrl;

    private ParticleEntity flyEffectEntity;//飞行弹的特效

    protected string HitFlyEndEffect;

    protected int hitSound;
    protected float totalLife;
    protected float curLife;
    protected float beginHideTime;

    private Transform FlyeftTf;

    private Transform Tex_Shadow;

    private int ArmyVariety;        //兵种类型 0机器，1人
    private string bodyEft;         //受击身体特效
    private string mechEft;         //受击机械特效
    /// <summary>
    /// Defaults to false, so HitTarget does nothing until SetHitEffect runs.
    /// </summary>
    private bool playEft;           //是否需要特效

    public void Init(GameObject go, int bulletId, string bulletRes, string startEffect, string flyEffect, string hitEffect, string HitFlyEndEffect, int hitSound, Vector3 startEftVec) {
        this.gameObject = go;
        this.transform = gameObject.transform;

        this.bulletId = bulletId;
        this.bulletRes = bulletRes;
        this.hitEffectRes = hitEffect;
        this.HitFlyEndEffect = HitFlyEndEffect;
        this.hitSound = hitSound;

        this.AddFlyEffect(flyEffect);

        //不是自动命中的特效
        this.autoHitEffect = false;

        //设置对应anim的影子
        SetShadow(bulletRes);
    }

    public void SetHitEffect(int ArmyVariety, string bodyEft, string mechEft, bool playEft= true) {
        this.ArmyVariety = ArmyVariety;
        this.bodyEft = bodyEft;
        this.mechEft = mechEft;
        this.playEft = playEft;
    }

    /// <summary>
    /// 设置对应anim的影子
    /// </summary>
    /// <param name="Fname"></param>
    private void SetShadow(string Fname) {
        string curAnimName = string.Empty;

        // Without a Tex_Shadow child or its SpriteRenderer the bullet gets no shadow sprite;
        // OnUpdate still places Tex_Shadow whenever the child exists.
        Tex_Shadow = this.transform.Find("Tex_Shadow");

        SpriteRenderer renderer = null;
        if (null != Tex_Shadow) {
            renderer = Tex_Shadow.GetComponent<SpriteRenderer>();
        }

        if(null != renderer) {
            curAnimName = ShadowContan.GetInstance().FindIdleShadow(Fname);

            // ShadowContan is keyed by the bullet resource name; an empty result or "0" means no
            // shadow sprite.
            if(!string.IsNullOrEmpty(curAnimName) && "0" != curAnimName) {
                string atlasName = ShadowContan.GetInstance().FindIdleShadowPack(Fname);

                renderer.sprite = ResourceManager.Instance.GetSprite(atlasName, curAnimName);
                renderer.sortingLayerName = ShadowContan.GetInstance().FindIdleShadowShotLayer(Fname);
                renderer.material = Resources.Load("Materials/Mat_CustomSprite") as Material;
                renderer.gameObject.layer = LayerMask.NameToLayer("Shadow");
            }
        }
        
    }

    protected virtual void AddFlyEffect(string flyEffect) {
        // Only names with the Eft prefix spawn an effect; it is created in world space, so
        // OnUpdate copies FlyEffectParent's pose onto it on every frame.
        if (flyEffect.StartsWith("Eft")) {
            FlyeftTf = this.transform.Find("FlyEffectParent");
            if (null != FlyeftTf) {
                flyEffectEntity = SceneEffectMgr.AddTempSceneEffectInWorldSpace(flyEffect, FlyeftTf, 2.0f);
            }
        }
    }

    public virtual void SetData(float gravity, float allTime, Vector3 startPos, Vector3 endPos, Vector3 randomOffsetPos, BattleGroupMgr battleGroupMgr, int targetId, int IsBulletTrack, bool isVerticalRise) {
        this.gravity = gravity;

        // Vertical rise wins over gravity; otherwise any nonzero gravity gives a parabola and zero
        // gravity gives a straight line.
        if (isVerticalRise) {
            moveCtrl = new BulletMoveVertical(this.transform.localScale);
        } else if (gravity != 0.0f) {
            moveCtrl = new BulletMoveParabola(gravity);
        } else {
            moveCtrl = new BulletMoveLine();
        }

        this.battleGroupMgr = battleGroupMgr;
        this.targetId = targetId;
        this.IsBulletTrack = IsBulletTrack;
        this.bulletHitOffset = randomOffsetPos;

        moveCtrl.Start(this, allTime, startPos, endPos);
        curLife = 0.0f;
        totalLife = allTime;
    }

    public bool GetNeedFixTargetPos(out Vector3 calcEndPos) {
        // Returns true with the target group's current position only when tracking is enabled and
        // the group still exists; otherwise calcEndPos is zero and the result is false.
        if (battleGroupMgr != null && IsBulletTrack > 0) {
            calcEndPos = Vector3.zero;

            BattleGroup battleGroup = battleGroupMgr.GetBattleGroup(targetId);
            if (battleGroup != null) {
                calcEndPos = battleGroup.transform.position;
                return true;
            } else {
                return false;
            }
        } else {
            calcEndPos = Vector3.zero;
            return false;
        }
    }

    public void SetBulletScale(Vector3 scale) {
        this.transform.localScale = scale;
    }

    public virtual void HitTarget() {
        // playEft gates everything here, including sound and camera shake, so bullets spawned with
        // it false hit silently.
        if (playEft)  {
            HandleObjectHitEffect();
            Message.Instance.Send(MsgCMD.AddSoundEffect, hitSound);

            if (hitEffectRes.StartsWith("Eft")) {
                Vector3 hitEftPos = this.transform.TransformPoint(Vector3.zero);

                if (hitEftPos.y <= 0.05f) {
                    hitEftPos.y = 0.05f;
                }

                // Above height 15 the hit counts as airborne and uses HitFlyEndEffect instead of
                // the normal hit effect, except Eft_Hero8_baoliedan, which attaches to
                // FlyEffectParent along with an extra explosion at the impact point.
                if (hitEftPos.y > 15.0f) {
                    if (hitEffectRes == "Eft_Hero8_baoliedan") {
                        Transform t = this.transform.Find("FlyEffectParent");
                        if (null != t) {
                            SceneEffectMgr.AddTempSceneEffectBulletExtar(hitEffectRes, t);
                            SceneEffectMgr.AddTempSceneEffect("Eft_Army500_baozha", hitEftPos);
                        }
                    } else {
                        if (HitFlyEndEffect.StartsWith("Eft")) {
                            SceneEffectMgr.AddTempSceneEffect(HitFlyEndEffect, hitEftPos);
                        }
                    }

                } else {
                    // These two effects attach to the bullet's FlyEffectParent instead of spawning
                    // at the impact point; without that child nothing is spawned.
                    if (hitEffectRes == "Eft_Hero8_baoliedan" || hitEffectRes == "Eft_BattleMech3_skill01") {
                        Transform t2 = this.transform.Find("FlyEffectParent");
                        if (null != t2) {
                            SceneEffectMgr.AddTempSceneEffectBulletExtar(hitEffectRes, t2);
                        }
                    } else {
                        SceneEffectMgr.AddTempSceneEffect(hitEffectRes, hitEftPos);
                    }
                }
            }

            // Shakes are keyed on the effect name alone, independent of the Eft prefix check
            // above.
            if (hitEffectRes == "Eft_Hero3_jineng1_baozha") {
                Global.sceneCtrl.StartShake(0.0f,4.0f,100,2,2.0f);
            }
            if (hitEffectRes == "Eft_jianyuluodi") {
                Global.sceneCtrl.StartShake(0.0f, 2.0f, 200, 1, 2.0f);
            }

            if (hitEffectRes == "Eft_Hero15_skill03" || hitEffectRes == "Eft_Hero8_chuanjiadan") {
                Global.sceneCtrl.StartShake(0.0f, 5.0f, 300, 2, 2.0f);
            }
        }
    }

    /// <summary>
    /// 处理用户受击特效
    /// </summary>
    public void HandleObjectHitEffect() {
        string currentEffect = string.Empty;

        if(1 == ArmyVariety) {
            currentEffect = bodyEft;
        } else {
            currentEffect = mechEft;
        }

        // Names of two characters or fewer, such as "0", mean no effect.
        if(currentEffect.Length <= 2) {
            return;
        }

        Vector3 hitEftPos = this.transform.TransformPoint(Vector3.zero);

        SceneEffectMgr.AddTempSceneEffect(currentEffect, hitEftPos);
    }

    public void DirectPlayHitEffect(Vector3 endPos) {
        if (hitEffectRes.StartsWith("Eft")) {
            SceneEffectMgr.AddTempSceneEffect(hitEffectRes, endPos);
            // Cleared so a later HitTarget finds no Eft prefix and no shake name, and the impact
            // effect is not spawned twice.
            hitEffectRes = string.Empty;
        }
    }

    public void SetHideAtBegin(float hideTime) {
        this.beginHideTime = hideTime;
        // Zero or negative delays leave the object's active state untouched.
        if (this.beginHideTime > 0.0f) {
            this.gameObject.SetActive(false);
        }
    }

    public virtual void OnUpdate(float delta) {
        // Example: a delay of 0.25 with delta 0.1 returns on the first two frames and reveals on
        // the third, which then runs the rest of this update; hidden time never adds to curLife.
        if (beginHideTime > 0.0f) {
            this.beginHideTime -= delta;
            if (this.beginHideTime <= 0.0f) {
                this.gameObject.SetActive(true);
            } else {
                return;
            }
        }

        if(moveCtrl != null)
            moveCtrl.OnUpdate(delta);

        if (autoHitEffect) {
            this.curLife += delta;

            if (this.curLife >= this.totalLife) {
                // The manager's TheBulletHit runs HitTarget and queues this id, and that queue is
                // drained at the end of the same manager update, so this branch runs once per
                // bullet.
                this.bulletObjMgr.TheBulletHit(this.bulletId);
                this.bulletObjMgr = null;
            }
        }


        //设置飞行弹的特效
        if (null != flyEffectEntity && null != FlyeftTf) {
            flyEffectEntity.SetPosition(FlyeftTf.position);
            flyEffectEntity.SetRotation(FlyeftTf.rotation);
        }

        //设置影子的相对位置
        if (null != Tex_Shadow) {
            // The shadow is pinned to the ground plane under the bullet and laid flat by the
            // 90-degree tilt, turning only with the bullet's yaw.
            GameUtils.SetPosition(Tex_Shadow, transform.position.x, 0f, transform.position.z);
            //设置影子的相对角度
            Tex_Shadow.rotation = Quaternion.Euler(90.0f, transform.eulerAngles.y, 0);
        }
    }

    public virtual void Dispose() {
        if (moveCtrl != null) {
            moveCtrl.Dispose();
            moveCtrl = null;
        }

        this.gameObject = null;
        this.transform = null;
        this.battleGroupMgr = null;
        // The -1 ids and the null group manager make GetNeedFixTargetPos return false after
        // disposal.
        this.targetId = -1;
        this.IsBulletTrack = -1;
    }
}
