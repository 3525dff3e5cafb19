/*
 * A chariot monster carrying a pooled archer model that it drives alongside its own animations.
 * Walking turns the wheels on and sets the archer to XiuXian, attacking sets both attacking, and
 * stopping ends the archer's attack only when the current action is IsAttack. On death the live
 * model is hidden and a separate wreck model is shown with gridTf. A DeleteMonsterDieModle
 * message, subscribed in SetData and unsubscribed in Clear, removes the wreck once real time
 * passes endTime. Dispose destroys the archer and wreck objects outright.
 */
using UnityEngine;

//  埃及战车
public class MapNpcChariotsEgypt : MonsterBase, IMessage
{
    private GameObject archerGo;

    private Animator wheelAnim;
    private MapNpcArcher archer;
    private GameObject chariotsDieGo;

    protected override void Awake()
    {
        base.Awake();
        // The wreck in SetDie gets the same 0.23 scale, so both models match in size.
        mTransform.localScale = Vector3.one * 0.23f;
        wheelAnim = mTransform.Find("Map_Npc_Chariots_Egypt_wheel").GetComponent<Animator>();

        Transform archerTf = mTransform.Find("Dummy002/archer");

        archerGo = PoolManager.Instance.GetAtPool("MapNpcArcher", "MapNpcArcher2", archerTf);
        GameUtils.ResetShader(archerGo);
        // The archer behaviour is added at run time to the pooled model and pointed at this
        // chariot's arrowParent and endTf children.
        archer = archerGo.AddComponent<MapNpcArcher>();
        archer.Init(mTransform.Find("arrowParent"), mTransform.Find("endTf"));
        archer.SetXiuXian();
    }

    public override void SetShadow()
    {
        shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_Chariots_Egypt");
    }

    public override void SetData(MapMonsterData data, Transform gridTf, Vector3 worldPos)
    {
        base.SetData(data, gridTf, worldPos);

        // Subscribed on each SetData; Clear removes it again, keeping one registration per use.
        Message.Instance.Add(MsgCMD.DeleteMonsterDieModle, this);
    }

    public override void StopAction()
    {
        wheelAnim.SetBool("IsWalk", false);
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
        wheelAnim.SetBool("IsWalk", true);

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
        mGameObject.SetActive(false);
        
        // The wreck is built only once; later SetDie calls reuse it until it is destroyed.
        if(chariotsDieGo == null)
        {
            chariotsDieGo = ResourceManager.Instance.GetResourceGO("MapNpcChariotsEgypt", "MapNpcChariotsEgyptDie");
            GameUtils.ResetShader(chariotsDieGo);
            // The wreck is placed with gridTf through GameUtils.Reset and given its own shadow
            // sprite.
            GameUtils.Reset(chariotsDieGo.transform, gridTf);
            chariotsDieGo.transform.localScale = Vector3.one * 0.23f;
            SpriteRenderer chariotsDieShadow = chariotsDieGo.transform.Find("Tex_Shadow").GetComponent<SpriteRenderer>();
            chariotsDieShadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_Chariots_Egypt");
        }
    }

    public override void Clear()
    {
        if (archer != null)
        {
            archer.Clear();
        }
        base.Clear();

        Message.Instance.Remove(MsgCMD.DeleteMonsterDieModle, this);

        if (chariotsDieGo != null)
        {
            GameObject.DestroyImmediate(chariotsDieGo);
            chariotsDieGo = null;
        }
    }

    public override void Dispose()
    {
        if (archer != null)
        {
            archer.Dispose();
            archer = null;
        }
        // The archer model is destroyed rather than returned to the pool it came from.
        GameObject.DestroyImmediate(archerGo);
        if (chariotsDieGo != null)
        {
            GameObject.DestroyImmediate(chariotsDieGo);
            chariotsDieGo = null;
        }
        base.Dispose();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        if(cmd == MsgCMD.DeleteMonsterDieModle)
        {
            // Only a dead chariot whose endTime has passed in real time reacts; it shows its main
            // object again and destroys the wreck.
            if(isDie && Time.realtimeSinceStartup > endTime)
            {
                mGameObject.SetActive(true);
                GameObject.DestroyImmediate(chariotsDieGo);
                chariotsDieGo = null;
            }
        }
    }
}
