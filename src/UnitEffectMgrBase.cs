/*
 * Per-unit effect component that tracks buff particles by buff id, swaps the normal shadow for a
 * death shadow, flashes the mesh renderers toward a light color, and replaces the model with a
 * pooled snowman for two buff config ids. Init must run first, because it creates the collections
 * and reads the unit's layout and role-based timings. SetAnimSubState routes action changes to the
 * OnEnterSubState and death hooks that subclasses override. Dispose removes every tracked
 * particle, restores the model and destroys the snowman objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnitEffectMgrBase : MonoBehaviour
{
    protected Transform unitTf;
    /// <summary>
    /// Keyed by buff id; each entry keeps the particle and its placement type so that Top effects
    /// can be found and replaced.
    /// </summary>
    private Dictionary<int, BuffAnimData> buffEffectDict;
    private Dictionary<int, ParticleEntity> territoryBuffEffectDict;
    /// <summary>
    /// Remaining fixed steps per territory buff id; at 0, FixedUpdate removes the particle stored
    /// under the same id in territoryBuffEffectDict.
    /// </summary>
    private Dictionary<int, int> territoryBuffFrameLife;
    private Transform texShadowTF;
    private List<ParticleEntity> continueEffectList;
    /// <summary>
    /// Action 7 is handled as death in SetAnimSubState and by subclasses.
    /// </summary>
    protected int unitAction;
    protected int subState;

    private class BuffAnimData
    {
        public ParticleEntity entity;
        public eBuffEffectPosType posType;
    }
    private Vector3 buffCenterPos;
    /// <summary>
    /// Seconds before the idle shadow is hidden on death; Init replaces it with the role's
    /// configured value when a role name resolves.
    /// </summary>
    protected float ChangeTime = 0.7F;
    private Transform TexShadow;
    private Transform deadShadow;
    private string deadEffect;

    protected ParticleEntity gi;

    //变白效果
    protected List<Renderer> allRenders = new List<Renderer>();
    private bool isInLightState;    //变白状态
    private bool isBecomeLight;     //变白过程
    private float lightEffectOneStepTime = 0;
    private float lightEffectCurTime = 0;
    public bool isCenterUnit;		//是分组中的核心单位

    //复活相关
    private Transform modelTr;
    private GameObject snowmanObj;
    private GameObject snowmanTarget;
    // 抛机枪
    protected GameObject throwWeaponGO;
    // 每个播放器初始化调用
    public virtual void Init(Transform unitTf)
    {
        this.unitTf = unitTf;
        buffEffectDict = new Dictionary<int, BuffAnimData>();
        territoryBuffEffectDict = new Dictionary<int, ParticleEntity>();
        territoryBuffFrameLife = new Dictionary<int, int>();
        continueEffectList = new List<ParticleEntity>();

        // 控制中心
        Transform tfCenter = transform.Find("BuffCenter");
        if (tfCenter != null)
        {
            // This local position becomes the anchor for Center effects and sets their scale; 1.2
            // is the reference height that gives scale 1.
            buffCenterPos = tfCenter.localPosition;
        }
        else
        {
            buffCenterPos = new Vector3(0, 1.2f, 0);
        }

        FindAllMeshRender();

        TexShadow = unitTf.Find("Model/Tex_Shadow");
        if (TexShadow != null)
        {
            TexShadow.gameObject.SetActive(true);
            SpriteRenderer shadowSpr = TexShadow.GetComponent<SpriteRenderer>();
            if (shadowSpr != null)
            {
                Color color = shadowSpr.color;
                // Alpha 159/255 ≈ 0.62 is applied to whatever color the sprite already has.
                color.a = 159.0f / 255;
                shadowSpr.color = color;
            }
        }
        deadShadow = unitTf.Find("Model/Tex_Shadow_dead");
        if (deadShadow != null)
        {
            deadShadow.gameObject.SetActive(false);
        }
        string[] result = null;
        //如果是城防区，则没有父节点
        if (transform.parent != null)
        {
            // Whenever a parent exists, a grandparent is also required, because its name is read
            // directly.
            string parentName = transform.parent.parent.name;
            result = GameUtils.GetRoleName(parentName);

        }
        if (result != null && result.Length > 0)
        {
            // Without a resolved role name, ChangeTime stays 0.7 and deadEffect stays null, so
            // DeadEffectPlay spawns nothing.
            ChangeTime = ShadowContan.GetInstance().GetDeadShadowChangeTime(result[0]);
            deadEffect = ShadowContan.GetInstance().GetDeadEffect(result[0]);
        }
    }

    protected void FindAllMeshRender()
    {
      
        // Appends MeshRenderers and then SkinnedMeshRenderers to allRenders without clearing, so a
        // second call adds them again; SpriteRenderers are left out, so the light effect never
        // touches them.
        MeshRenderer[] renders = gameObject.transform.GetComponentsInChildren<MeshRenderer>();
        allRenders.AddRange(renders);
        SkinnedMeshRenderer[] skins = this.gameObject.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        allRenders.AddRange(skins);

    }

    public void SetAnimSubState(int action, int subState)
    {
        this.unitAction = action;
        this.subState = subState;

        // The death calls come after both fields are set, so a subclass Update already sees action
        // 7 when DeadEffectPlay arms its timers.
        OnEnterSubState();
        if (unitAction == 7)
        {
            ChangeDeathShadow();
            DeadEffectPlay();
        }
    }

    protected virtual void OnEnterSubState()
    {

    }
    /// <summary>
    /// 出现替换死亡状态阴影
    /// </summary>
    public virtual void ChangeDeathShadow()
    {
        // While a snowman buff keeps the model hidden, the shadow swap is skipped; with no snowman
        // buff modelTr is null and the swap starts.
        if (modelTr == null || modelTr.gameObject.activeSelf)
        {
            StartCoroutine(Changetex(ChangeTime));
        }
    }
    public virtual void DeadEffectPlay()
    {
        // Only resource names starting with Eft are spawned, at unitTf's pose.
        if (deadEffect != null && deadEffect != string.Empty && deadEffect.StartsWith("Eft"))
            SceneEffectMgr.AddTempSceneEffect(deadEffect, unitTf);
    }
    // 添加角色被动技能效果
    public virtual void PassiveSkillTrigger(int skillId)
    {

    }

    // 隐藏机枪
    protected virtual void HideThrowWeapon()
    {
        if (throwWeaponGO != null)
        {
            throwWeaponGO.SetActive(false);
        }
    }

    // 显示飞机机枪
    public virtual void ShowThrowWeapon()
    {
        if (throwWeaponGO != null)
        {
            throwWeaponGO.SetActive(true);
        }
    }
	// buffId是buff的道具ID
    public virtual void AddBuffEffect(int buffId, int buffconfigId, string effectRes, int posType, bool isContinue, float time)
    {
        //衣服大雪人特殊待遇 默认尺寸设为3倍 计算缩放
        if (buffconfigId == 1300203)
        {
            // The pooled snowman replaces the model: Model is hidden, the snowman is parented to
            // unitTf with zero local rotation and position, and its Model is scaled 3x. All of
            // this runs before the effectRes length check, so it happens even when no particle
            // follows.
            modelTr = unitTf.Find("Model");
            if (modelTr != null)
            {
                modelTr.gameObject.SetActive(false);  
            }
               
            snowmanObj = PoolManager.Instance.GetAtPool("BattleHero20Snowman", "BattleHero20Snowman",unitTf);
            GameUtils.ResetShader(snowmanObj);
            snowmanObj.transform.SetParent(unitTf,false);
            snowmanObj.transform.localEulerAngles = Vector3.zero;
            snowmanObj.transform.Find("Model").localScale = new Vector3(3, 3, 3);
            snowmanObj.transform.localPosition = Vector3.zero;
            //修改阴影
            texShadowTF = transform.Find("Model/Tex_Shadow");
            Transform bubby = snowmanObj.transform.Find("Model");
            UnitShadowName bs = null;
            if (bubby != null)
            {
                // The shadow component is added if missing and initialised in either case;
                // SnowManInit takes the role from the snowman root's name.
                if (bubby.gameObject.GetComponent<UnitShadowName>() == null)
                {
                    bs = bubby.gameObject.AddComponent<UnitShadowName>();
                    bs.SnowManInit();
                }
                else
                {
                    bs = bubby.gameObject.GetComponent<UnitShadowName>();
                    if (bs != null)
                    {
                        bs.SnowManInit();
                    }
                }
            }

        }
		// 小雪人
        else if (buffconfigId == 1300204)
        {
            modelTr = unitTf.Find("Model");
            if (modelTr != null)
            {
                modelTr.gameObject.SetActive(false); 
            }
            // Any big snowman is destroyed first, so only the smaller one remains; its Model scale
            // is not changed here.
            if (snowmanObj != null)
            {
                GameObject.Destroy(snowmanObj);
                snowmanObj = null;
            }
            snowmanTarget = PoolManager.Instance.GetAtPool("BattleHero20Snowman", "BattleHero20Snowman",unitTf);
            GameUtils.ResetShader(snowmanTarget);
            snowmanTarget.transform.SetParent(unitTf,false);
            snowmanTarget.transform.localEulerAngles = Vector3.zero;
            snowmanTarget.transform.localPosition = Vector3.zero;
            //修改阴影
            texShadowTF = transform.Find("Model/Tex_Shadow");
            Transform bubby = snowmanTarget.transform.Find("Model");
            UnitShadowName baseBy = null;
            if (bubby != null)
            {
                if (bubby.gameObject.GetComponent<UnitShadowName>() == null)
                {
                    baseBy = bubby.gameObject.AddComponent<UnitShadowName>();
                    baseBy.SnowManInit();
                }
                else
                {
                    baseBy = bubby.gameObject.GetComponent<UnitShadowName>();
                    if (baseBy != null)
                    {
                        baseBy.SnowManInit();
                    }
                }
            }
        }

        // This particle, with life 3 under HpContainer, is added alongside the regular buff
        // effect, not in place of it.
        if (buffconfigId == 1400042 && effectRes.Length > 2)
        {
            Transform HPContainer = unitTf.Find("HpContainer");
            if (HPContainer != null)
            {
                ParticleManager.Instance.Add("Eft_xuanyun", "Eft_xuanyun", 3, HPContainer, true);
            }
        }

        // effectRes must not be null, because Length is read before this guard.
        if (effectRes.Length < 2)
        {
            return;    // particle name error
        }
        // The byte cast keeps only the low 8 bits, so 257 maps to the same type as 1.
        eBuffEffectPosType effType = (eBuffEffectPosType)(byte)posType;
        if (effType == eBuffEffectPosType.Center)    // 绑特效到指定骨骼，没有就绑到控制中心
        {
            ParticleEntity entity = ParticleManager.Instance.Add(effectRes, effectRes, -1, transform, true);
            entity.SetPosition(buffCenterPos);
            // Example: buffCenterPos.y = 2.4 gives (2 - 1) / 2 + 1 = 1.5; the first child's world
            // y is divided by 1.5 before the root is scaled up.
            float scale = (buffCenterPos.y / 1.2f - 1) / 2 + 1;
            if (entity.transform != null)
            {
                Transform effChild = entity.transform.GetChild(0);
                effChild.position = new Vector3(effChild.position.x, effChild.position.y / scale, effChild.position.z);
                entity.transform.localScale = Vector3.one * scale;
            }
            else
            {
                entity.scale = Vector3.one * scale;
            }
            BuffAnimData info = new BuffAnimData();
            info.entity = entity;
            info.posType = effType;
            // A buffId already in the dictionary makes Add throw after the particle has been
            // created.
            buffEffectDict.Add(buffId, info);
        }
        else if (effType == eBuffEffectPosType.Top)    // 绑在头顶
        {
            Transform HPContainer = unitTf.Find("HpContainer");
            if (HPContainer == null)
            {
                return;
            }
            ParticleEntity entity = ParticleManager.Instance.Add(effectRes, effectRes, -1, unitTf, true);
            entity.SetPosition(HPContainer.transform.localPosition + new Vector3(0, 6, 0));
            // Runs before the new entry is recorded, so earlier Top effects are removed and the
            // new one survives, leaving at most one Top effect per unit.
            HandleOtherTopEffect();
            BuffAnimData info = new BuffAnimData();
            info.entity = entity;
            info.posType = effType;
            buffEffectDict.Add(buffId, info);
        }
        else if (effType == eBuffEffectPosType.Bottom || (effType == eBuffEffectPosType.GroupCenterBottom && isCenterUnit))    // 绑在场景点
        {
            // GroupCenterBottom acts only on the group's core unit and attaches to the group
            // parent, so one effect serves the group and other units get nothing; the scale
            // formula matches Center, without the child height correction.
            float scale = (buffCenterPos.y / 1.2f - 1) / 2 + 1;
            Transform parent = unitTf;
            if (effType == eBuffEffectPosType.GroupCenterBottom && unitTf.parent != null)
            {
                parent = unitTf.parent;
            }
            ParticleEntity entity = ParticleManager.Instance.Add(effectRes, effectRes, -1, parent, true);
            entity.SetPosition(Vector3.zero);
            if (entity.transform != null)
            {
                entity.transform.localScale = Vector3.one * scale;
            }
            else
            {
                entity.scale = Vector3.one * scale;
            }
            BuffAnimData info = new BuffAnimData();
            info.entity = entity;
            info.posType = effType;
            buffEffectDict.Add(buffId, info);
        }
    }

    public void HandleOtherTopEffect()
    {
        // Keys are gathered first, because removing from a Dictionary while enumerating it throws.
        List<int> remove = new List<int>();
        foreach (KeyValuePair<int, BuffAnimData> item in buffEffectDict)
        {
            if (item.Value.posType == eBuffEffectPosType.Top)
            {
                remove.Add(item.Key);
            }
        }
        foreach (int id in remove)
        {
            ParticleManager.Instance.Remove(buffEffectDict[id].entity);
            buffEffectDict.Remove(id);
        }
    }

    public virtual void RemoveEffect(int buffId, int buffConfigId)
    {
        if (buffEffectDict.ContainsKey(buffId))
        {
            ParticleManager.Instance.Remove(buffEffectDict[buffId].entity);
            buffEffectDict.Remove(buffId);
        }

        // The model is restored only when no small snowman exists; removing the small snowman's
        // buff restores nothing here, and snowmanTarget is cleared only in Dispose.
        if (buffConfigId == 1300203 && snowmanTarget == null)//防止大雪人结束再次显示
        {
            if (modelTr != null)
                modelTr.gameObject.SetActive(true);
            if (snowmanObj != null)
            {
                
                GameObject.Destroy(snowmanObj);
                snowmanObj = null;
            }
        }
    }

    public virtual void RemoveBuffEffect(int skillId)
    {
        // skillId is not consulted; only the particle held in gi is removed.
        if (gi != null)
        {
            ParticleManager.Instance.Remove(gi);
        }

    }

    public ParticleEntity AddContinueEft(string effectRes, Transform parent)
    {
        // It is tracked only when created, so Dispose can remove it; it uses the same life of -1
        // as buff effects.
        ParticleEntity p = ParticleManager.Instance.Add(effectRes, effectRes, -1, parent, true);
        if (p != null)
        {
            continueEffectList.Add(p);
        }
        return p;
    }
    // 动作1用动作事件回调"Attack"
    void Attack()
    {
        AttackFrameCallback();
    }

    void Update()
    {
        if (isInLightState)
        {
            UpdateLightEffect(Time.deltaTime);
        }
    }
    void FixedUpdate()
    {
        if (territoryBuffFrameLife.Count > 0)
        {
            List<int> removeBuff = new List<int>();
            // Keys are copied because writing through the indexer while enumerating the live Keys
            // collection throws. Example: a life of 3 is removed on the third fixed step.
            List<int> keys = new List<int>(territoryBuffFrameLife.Keys);
            foreach (int buffId in keys)
            {
                territoryBuffFrameLife[buffId] = territoryBuffFrameLife[buffId] - 1;
                if (territoryBuffFrameLife[buffId] <= 0)
                {
                    removeBuff.Add(buffId);
                }
            }
            foreach (int r in removeBuff)
            {
                territoryBuffFrameLife.Remove(r);
                // Every expiring id must also be in territoryBuffEffectDict, or the indexer
                // throws.
                ParticleManager.Instance.Remove(territoryBuffEffectDict[r]);
                territoryBuffEffectDict.Remove(r);
            }
        }
        if (texShadowTF != null)
        {
            //影子位置
            if (texShadowTF.position.y != 0)
                texShadowTF.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
        }
    }
    // 播放技能效果，一般需要逻辑驱动
    protected virtual void AttackFrameCallback()
    {
    }
    // 播放受击特效 fromPos:技能释放者的位置
    public virtual void PlayHitEffect(Vector3 fromPos, String effectName)
    {
        // That explosion plays once per group: non-core units skip it, and the core unit plays it
        // at the group parent's position.
        if (!isCenterUnit && effectName == "Eft_Hero20_skill01_baozha")
        {
            return;
        }
        Vector3 nor = fromPos - unitTf.position;
        nor.Normalize();
        Vector3 pos = unitTf.position;
        if (isCenterUnit && effectName == "Eft_Hero20_skill01_baozha")
        {
            if (unitTf.parent != null)
            {
                pos = unitTf.parent.position;
            }
        }
        // Example: unit at the origin, attacker at (10, 0, 0): nor = (1, 0, 0), pos = (3, 4, 0).
        // If both positions coincide, Normalize gives zero and the effect sits at height 4. The
        // direction is always measured from unitTf, even when pos moved to the parent.
        pos.y = 4;
        pos += (nor * 3);
        SceneEffectMgr.AddTempSceneEffectInWorldSpace(effectName, pos);
    }

    public virtual void PlayPosEffect(Vector3 fromPos, String effectName)
    {
    }

    // 角色变白
    protected void StartLightEffect(Color color, float totalTime)
    {
        // Ignoring non-positive durations also keeps the later divisions by lightEffectOneStepTime
        // away from zero.
        if (totalTime <= 0) return;

        // One half raises _LightRate from 0 to 1 and the other lowers it back; for example,
        // totalTime 1 gives 0.5 s each way.
        lightEffectOneStepTime = totalTime / 2;
        lightEffectCurTime = 0;
        isInLightState = true;
        isBecomeLight = true;

        foreach (Renderer render in allRenders)
        {
            render.material.SetColor("_LightColor", color);
        }

    }

    protected void UpdateLightEffect(float delta)
    {
        lightEffectCurTime += delta;
        // At the turn the elapsed time restarts at 0, dropping any overshoot past the half. At the
        // end of the fall CloseLightEffect clears the state, so the rate write below is skipped
        // and 0 stays.
        if (lightEffectCurTime >= lightEffectOneStepTime)
        {
            if (isBecomeLight)
            {
                lightEffectCurTime = 0;
                isBecomeLight = false;
            }
            else
            {
                CloseLightEffect();
            }
        }

        if (isInLightState)
        {
            if (isBecomeLight)
            {
                SetLightEffectRate(lightEffectCurTime / lightEffectOneStepTime);
            }
            else
            {
                // Falling half: cur 0.1 of a 0.5 step gives (0.5 - 0.1) / 0.5 = 0.8.
                SetLightEffectRate((lightEffectOneStepTime - lightEffectCurTime) / lightEffectOneStepTime);
            }
        }
    }

    protected void SetLightEffectRate(float lightRate)
    {
        foreach (Renderer render in allRenders)
        {
            // Renderer.material gives each renderer its own material instance, so only this unit's
            // renderers change.
            render.material.SetFloat("_LightRate", lightRate);
        }

    }

    protected void CloseLightEffect()
    {
        isInLightState = false;
        SetLightEffectRate(0);

    }

    public void OnDead()
    {
        if (snowmanTarget != null)
        {
            // The small snowman's Model must carry an Animator; it is flagged isDie and jumped
            // straight to the die state.
            Transform bubby = snowmanTarget.transform.Find("Model");
            Animator tar = bubby.GetComponent<Animator>();

            tar.SetBool("isDie", true);
            tar.Play("die");

        }
    }
    public virtual void Dispose()
    {
        if (buffEffectDict != null)
        {
            foreach (KeyValuePair<int, BuffAnimData> item in buffEffectDict)
            {
                ParticleManager.Instance.Remove(item.Value.entity);
            }
            // The collections are nulled, so Init must run again before this component tracks
            // buffs.
            buffEffectDict = null;
        }

        if (continueEffectList != null)
        {
            for (int i = 0, imax = continueEffectList.Count; i < imax; ++i)
            {
                ParticleManager.Instance.Remove(continueEffectList[i]);
            }
            continueEffectList = null;
        }

        if (territoryBuffEffectDict != null)
        {

            // Removes every stored territory effect, whatever its buff id.
            foreach (ParticleEntity territoryEffect in territoryBuffEffectDict.Values)
            {

                ParticleManager.Instance.Remove(territoryEffect);
            }
            territoryBuffEffectDict = null;
        }

        //删除大雪人 
        if (modelTr != null)
            modelTr.gameObject.SetActive(true);
         // Whichever snowman objects exist are destroyed and their fields cleared, so a later
         // RemoveEffect finds none.
         if (snowmanTarget != null)
         {
             GameObject.Destroy(snowmanTarget);
             snowmanTarget = null;
         }
         if (snowmanObj != null)
         {
             GameObject.Destroy(snowmanObj);
             snowmanObj = null;
         }

    }
    /// <summary>
    /// 启动特效
    /// </summary>
    /// <param name="startEffect"></param>
    public virtual void AddStartEffect(string startEffect)
    {
        if (startEffect != null && startEffect.StartsWith("Eft"))
        {
            // Spawned at this component's transform rather than at unitTf.
            SceneEffectMgr.AddTempSceneEffect(startEffect, this.transform);
        }
    }
    IEnumerator Changetex(float ChangeTime)
    {
        // Example: ChangeTime 0.7 hides the idle shadow at 0.7 s and shows the dead shadow at 0.8
        // s; without a dead shadow the unit is left with no shadow.
        yield return new WaitForSeconds(ChangeTime);
        if (TexShadow != null)
            TexShadow.gameObject.SetActive(false);
        if (deadShadow != null)
        {
            yield return new WaitForSeconds(0.1f);
            deadShadow.gameObject.SetActive(true);
        }
    }


}
