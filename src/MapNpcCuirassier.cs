/*
 * A cuirassier monster that only sets its model scale to 0.25 and its shadow sprite. AddAtkEft is
 * overridden with an empty body, so it adds no attack effect, and the other overrides defer to
 * MonsterBase.
 */
using UnityEngine;

public class MapNpcCuirassier : MonsterBase
{
    protected override void Awake()
    {
        base.Awake();
        mTransform.localScale = Vector3.one * 0.25f;
    }

    public override void SetShadow()
    {
        shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_House");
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

    protected override void AddAtkEft()
    {
    }

    public override void Clear()
    {
        base.Clear();
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
