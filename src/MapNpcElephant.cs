/*
 * An elephant monster with two pooled archer models on its back. Only the first gets a
 * MapNpcArcher, so only it fires arrows and follows the elephant's actions: XiuXian when walking
 * or idle, attacking when attacking. The second is placed as a model only. Dispose destroys both
 * archer objects instead of pooling them.
 */
using UnityEngine;

public class MapNpcElephant : MonsterBase
{
    private GameObject archer0Go;
    private GameObject archer1Go;

    private MapNpcArcher archer;

    protected override void Awake()
    {
        base.Awake();
        mTransform.localScale = Vector3.one * 0.17f;

        // 象背上第一个弓箭手
        Transform archer0Tf = mTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy001/archer");

        archer0Go = CreateArcher(archer0Tf);
        archer = archer0Go.AddComponent<MapNpcArcher>();
        archer.Init(mTransform.Find("arrowParent"), mTransform.Find("endTf"));
        archer.SetXiuXian();

        // 象背上第二个弓箭手
        Transform archer1Tf = mTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Dummy001/archer1");

        archer1Go = CreateArcher(archer1Tf);
    }

    /// <summary>
    /// Takes an archer model from the "MapNpcArcher" pool under the given bone and resets its
    /// shaders.
    /// </summary>
    private GameObject CreateArcher(Transform parent)
    {
        GameObject go = PoolManager.Instance.GetAtPool("MapNpcArcher", "MapNpcArcher1", parent);
        GameUtils.ResetShader(go);
        return go;
    }

    public override void SetShadow()
    {
        shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_Elephant");
    }

    public override void StopAction()
    {
        // The archer's attack flag is cleared only when the action being stopped is IsAttack;
        // action is read before base.StopAction runs.
        if (action == "IsAttack")
        {
            archer.StopAttack();
        }
        base.StopAction();
    }

    public override void SetAttack()
    {
        base.SetAttack();
        archer.SetAttack();
    }

    public override void SetWalk(bool isAttack)
    {
        base.SetWalk(isAttack);
        archer.SetXiuXian();
    }

    public override void SetXiuXian()
    {
        base.SetXiuXian();
        archer.SetXiuXian();
    }

    public override void SetDie()
    {
        base.SetDie();
    }

    public override void Clear()
    {
        if (archer != null)
        {
            archer.Clear();
        }
        base.Clear();
    }

    public override void Dispose()
    {
        if (archer != null)
        {
            archer.Dispose();
            archer = null;
        }
        // Both archer models are destroyed outright, including the second, which has no archer
        // behaviour.
        GameObject.DestroyImmediate(archer0Go);
        GameObject.DestroyImmediate(archer1Go);
        base.Dispose();
    }
}
