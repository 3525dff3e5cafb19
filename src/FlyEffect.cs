/*
 * Moves a transform along a quadratic Bezier curve toward a target over a fixed number of Update
 * calls, then flags itself for removal and invokes its callback once. The first constructor places
 * a pooled particle at the start point converted from world to UI space and uses a large random
 * control-point offset. The second moves an existing transform in its own space with a small
 * offset.
 */
using UnityEngine;

public class FlyEffect
{
    private Transform transform;
    private Vector3 startPos;
    private Transform target;
    private ParticleEntity particle;
    private int type;
    public delegate void CallBack(Transform transform);
    private CallBack callBack;
    public bool isRemove = false;
    private int bezierMaxPoint = 40;
    private Vector3 bezierOffset;
    private int bezierIndex;
    private bool is3D;
    public FlyEffect(int type,ParticleEntity particle,Vector3 startPos,Transform target,CallBack callBack)
    {
        this.type = type;
        this.particle = particle;
        this.startPos = startPos;
        this.target = target;
        this.callBack = callBack;
        if (particle != null)
        {
            transform = particle.transform;
            Vector3 pos = GameUtils.World2UIPosition(startPos);
            particle.SetPosition(pos);
        }
        bezierIndex = 0;

        // The control point sits 5 units above the start, with x jittered in [-3, 3]; Update
        // converts it to UI space each frame.
        bezierOffset = Vector3.up * 5;
        bezierOffset.x = Random.Range(-3f, 3f);
        is3D = true;
    }

    public FlyEffect(int type, Transform transform, Transform target, CallBack callBack,int maxPoint = 40)
    {
        this.type = type;
        this.transform = transform;
        this.startPos = transform.position;
        this.target = target;
        this.callBack = callBack;
        this.bezierMaxPoint = maxPoint;

        bezierIndex = 0;

        bezierOffset = Vector3.zero;
        bezierOffset = Vector3.up * 0.5f;
        bezierOffset.x = Random.Range(-0.5f, 0.5f);
    }

    public void Update()
    {
        // Progress is bezierIndex / bezierMaxPoint, so with 40 points the effect covers t from 0
        // to 1 over 41 calls and is flagged for removal on the 42nd.
        if (bezierIndex <= bezierMaxPoint)
        {
            Vector3 start, end;
            if (is3D)
            {
                start = GameUtils.World2UIPosition(startPos);
                end = GameUtils.World2UIPosition(startPos + bezierOffset);
            }
            else
            {
                start = startPos;
                end = startPos + bezierOffset;
            }
            // target.position is read on every call, so a moving target is followed.
            Vector3 endPos = GameUtils.GetBezier2Pos(start, end, target.position, bezierIndex / (float)bezierMaxPoint);
            transform.position = endPos;
            bezierIndex++;
        }
        else
        {
            isRemove = true;
            CheckCallBack();
        }
    }

    public void Clear()
    {
        CheckCallBack();
        transform = null;
        target = null;
        if(particle != null)
        {
            ParticleManager.Instance.Remove(particle);
            particle = null;
        }
    }

    /// <summary>
    /// The callback is cleared before it runs, so it fires at most once even when Clear follows; in
    /// Clear it runs before transform is nulled and so still receives it.
    /// </summary>
    private void CheckCallBack()
    {
        if (callBack != null)
        {
            CallBack func = callBack;
            callBack = null;
            func(transform);
        }
    }

}
