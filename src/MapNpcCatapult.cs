/*
 * A catapult monster that shrinks its model to 0.2 scale and takes its Animator from the
 * Map_Npc_Catapult child. It attaches a MapNpcCatapultAtk there, wired to the stoneParent and
 * endTf children, to launch stones. Clear returns live stones to the pool before base cleanup; the
 * other overrides only defer to MonsterBase.
 */
using UnityEngine;

public class MapNpcCatapult : MonsterBase
{
    // 石头攻击特效
    private MapNpcCatapultAtk catapultAtk;

    protected override void Awake()
    {
        base.Awake();
        mTransform.localScale = Vector3.one * 0.2f;
        Transform mapNpcCatapultTransform = mTransform.Find("Map_Npc_Catapult");
        animator = mapNpcCatapultTransform.GetComponent<Animator>();
        catapultAtk = mapNpcCatapultTransform.GetComponent<MapNpcCatapultAtk>();
        // The component is added only when the prefab lacks it, so each catapult has one.
        if (catapultAtk == null)
        {
            catapultAtk = mapNpcCatapultTransform.gameObject.AddComponent<MapNpcCatapultAtk>();
        }
        catapultAtk.SetData(mTransform.Find("stoneParent"), mTransform.Find("endTf"));
    }

    public override void SetShadow()
    {
        shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_Catapult");
    }

    public override void StopAction()
    {
        base.StopAction();
    }

    public override void SetAttack()
    {
        base.SetAttack();
    }

    public override void SetDie()
    {
        base.SetDie();
    }

    public override void Clear()
    {
        catapultAtk.Clear();
        base.Clear();
    }

    public override void Dispose()
    {
        Clear();
        base.Dispose();
    }
}
