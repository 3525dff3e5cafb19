/*
 * Drives a model's Animator from unit states. SetAnim clears the previous state's bool parameter,
 * sets the new one and plays the matching clip. OnUpdate counts down an optional attack delay
 * before it starts the attack clip. The constructor also computes dieAnimTime, the die clip length
 * plus a randomized hold, which the owning unit reads to time its death.
 */
using UnityEngine;

public class UnitObjAnimLogic
{
    protected string lastAction = string.Empty;
    private Transform modleTf;
    private float animSpeed = 1;
    protected Animator anim;
    public float dieAnimTime;

    private float attackDelayTime;

    private int attackSubState = 1;

    public UnitObjAnimLogic(Transform modleTf, string prefabRes)
    {
        this.modleTf = modleTf;
        
        anim = modleTf.GetComponent<Animator>();
        if (anim != null)
        {
            // A random normalized start time keeps idle loops of different units out of step.
            anim.Play("stand", -1, UnityEngine.Random.Range(0.1f, 0.9f));
            GetAnimDieTime();
            //让角色死亡时有个延迟
            dieAnimTime += 2.0f;
            float ff = UnityEngine.Random.Range(0f, 1f);
            // Squaring the random 0..1 value skews the extra hold toward small values. Example: a
            // 1 s die clip ends up between 3 and 4 s, or between 5 and 6 s for BattleHero prefabs.
            dieAnimTime += ff * ff;
            if (prefabRes.StartsWith("BattleHero", System.StringComparison.OrdinalIgnoreCase))
            {
                dieAnimTime += 2.0f;
            }
        }
        else
        {
			GameUtils.LogError("Animator is null");
        }
    }

    private void GetAnimDieTime()
    {
        foreach(AnimationClip clip in anim.runtimeAnimatorController.animationClips)
        {
            if(clip.name == "die")
            {
                dieAnimTime = clip.length;
                return;
            }
        }

        // If no clip is named die, dieAnimTime stays 0 and only the added holds apply.
        GameUtils.LogWarning(anim.runtimeAnimatorController.name + "未找到死亡动画");
    }

    /// <summary>
    /// Action id of the previous call, used so a delayed attack does not restart stand while the
    /// unit is already attacking.
    /// </summary>
    int lastActionId = 1;
    public void SetAnim(int action, int subState, bool frameRandom, float attackAnimDelay = 0)
    {
        if (anim == null)
        {
            return;
        }
        // A new state cancels any pending delayed attack.
        attackDelayTime = 0;
        anim.enabled = true;
        if (!string.IsNullOrEmpty(lastAction))
        {
            anim.SetBool(lastAction, false);
        }

        lastAction = GetAnimParam(action);
        if (!string.IsNullOrEmpty(lastAction))
        {
            anim.SetBool(lastAction, true);
        }

        if(action == UnitState.Attack)
        {
            attackSubState = subState;
            if (attackAnimDelay == 0)
            {
                playAttackAnim();
            }
            else
            {
                attackDelayTime = attackAnimDelay;
                // During the delay the unit shows stand, except when it was already in Attack,
                // where the running attack clip is left playing.
                if (lastActionId != UnitState.Attack)
                {
                    anim.Play("stand", -1);
                }
            }
        }
        else if (action == UnitState.Move || action == UnitState.GroupAttackMove)
        {
            // Only move start frames are randomized on request; Win always starts at a random
            // point.
            float startTime = frameRandom ? UnityEngine.Random.Range(0.1f, 0.9f) : 0;
            anim.Play("move", -1, startTime);
        }
        else if(action == UnitState.Win)
        {
            anim.Play("Win", -1, UnityEngine.Random.Range(0.1f, 0.9f));
        }
        lastActionId = action;
    }

    private void playAttackAnim()
    {
        // This one model name cross-fades into the attack clip with a 0.1 normalized transition
        // and offset; every other model plays the clip from frame 0.
        if (modleTf.name == "BattleArmy1300")
        {
            anim.CrossFade("attack" + attackSubState, 0.1f, -1, 0.1f);
        }
        else
        {
            anim.Play("attack" + attackSubState, -1, 0);
        }
    }

    /// <summary>
    /// Idle and the group states map to no bool, so SetAnim only clears the previous bool for them.
    /// </summary>
    private string GetAnimParam(int action)
    {
        switch(action)
        {
            case UnitState.Idle:
            case UnitState.GroupAttackStand:
            case UnitState.GroupAttackMove:
                return string.Empty;
            case UnitState.Move:
                return "IsMove";
            case UnitState.Attack:
                return "IsAttack";
            case UnitState.Death:
                return "IsDie";
            case UnitState.Win:
                return "IsWin";
            default:
                return string.Empty;        
        }
    }

    public void SetMoveSpeed(float speed)
    {
        // Unlike SetAnim there is no Animator check, so this needs a model that has an Animator.
        anim.SetFloat("MoveSpeed", speed);
    }

    public void SetAnimSpeed(float speed)
    {
        animSpeed = speed;
        anim.speed = animSpeed;
    }

    public void SetExtraAnimSpeed(float speedRate)
    {

    }

    public void OnUpdate(float delta)
    {
        // Example: a 0.25 s delay with 0.1 s frames leaves 0.15, then 0.05, then -0.05, so the
        // attack clip starts on the third update.
        if (attackDelayTime > 0)
        {
            attackDelayTime -= delta;
            if (attackDelayTime <= 0)
            {
                anim.enabled = true;
                playAttackAnim();
            }
        }
    }

    public void Dispose()
    {
        if (!string.IsNullOrEmpty(lastAction))
        {
            anim.SetBool(lastAction, false);
        }
        // With the Animator reference cleared, later SetAnim calls return early.
        anim = null;
    }
}
