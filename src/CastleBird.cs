/*
 * Flies one bird model at a fixed height of 30 along chained quadratic Bézier curves between
 * random points in a 200 by 200 square. Each leg ends where the next begins. Update, driven by the
 * owner once per tick, advances one step along the curve and turns the model gradually toward its
 * motion. If the model's resource is not loaded yet, the bird loads it and waits for the matching
 * LoadComplete message before creating the object.
 */
using UnityEngine;

public class CastleBird : IMessage {

    private Transform parent;
    private GameObject mGameObject;
    private Transform mTransform;
    private string resId;
    private Vector3 startPos;
    private Vector3 centerPos;
    private Vector3 endPos;
    private Vector3 direction;
    private int bezierMaxPoint;
    private int bezierIndex;

    public CastleBird(string resId, Transform parent)
    {
        this.resId = resId;
        this.parent = parent;
        // startPos must be set before SetPosData, which builds the leg from it.
        startPos = GetPos();
        SetPosData();
        if (ResourceManager.Instance.HasResource(resId))
            SetBird();
        else {
            LoadManager.Instance.Load(resId);
            Message.Instance.Add(MsgCMD.LoadComplete, this);
        }
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        // string.Equals compares the loaded id's text with this bird's resource.
        if(cmd == MsgCMD.LoadComplete && resId.Equals(data[0]))
        {
            Message.Instance.Remove(MsgCMD.LoadComplete, this);
            SetBird();
        }
    }
    
    public void Update()
    {
        // Until the model exists, the bird stays at the start of its first leg.
        if (mTransform != null)
        {
            if (bezierIndex <= bezierMaxPoint)
            {
                Vector3 newPos = GameUtils.GetBezier2Pos(startPos, centerPos, endPos, bezierIndex / (float)bezierMaxPoint);
                Vector3 direc = (newPos - mTransform.localPosition).normalized;
                // Blending by deltaTime turns the heading gradually, and the zero check keeps
                // LookRotation from getting a zero vector.
                direction = Vector3.Lerp(direction, direc, Time.deltaTime);
                if (Vector3.zero != direction)
                {
                    Quaternion rotation = Quaternion.LookRotation(direction);
                    mTransform.localRotation = rotation;
                }
                mTransform.localPosition = newPos;
                bezierIndex++;
            }
            else
            {
                // The finished leg's end becomes the next start, so the flight path is continuous.
                startPos = endPos;
                SetPosData();
            }
        }
    }

    public void Disponse()
    {
        Message.Instance.Remove(MsgCMD.LoadComplete, this);
        mTransform = null;
        if (mGameObject != null)
        {
            GameObject.DestroyImmediate(mGameObject);
            mGameObject = null;
        }
    }
    
    private void SetBird()
    {
        mGameObject = ResourceManager.Instance.GetResourceGO(resId, resId);
        GameUtils.ResetShader(mGameObject);
        mTransform = mGameObject.transform;
        mTransform.parent = parent;
        mTransform.localPosition = startPos;
        mTransform.localRotation = Quaternion.identity;
        mTransform.localScale = Vector3.one;
    }

    private void SetPosData()
    {
        endPos = GetPos();

        centerPos = endPos - startPos;
        float d = centerPos.magnitude;
        // The control point starts at the midpoint and is then pushed between d/2 and d along +x
        // and +z, which bends the curve.
        centerPos = startPos + centerPos.normalized * d * 0.5f;
        centerPos.x += Random.Range(d * 0.5f, d);
        centerPos.z += Random.Range(d * 0.5f, d);
        bezierIndex = 0;
        float divPoint = 10;
        // Ten steps per unit of length; e.g. a 50-unit leg takes 500 updates, so the pace stays
        // about the same across legs.
        bezierMaxPoint = (int)((endPos - startPos).magnitude * divPoint);
    }

    private Vector3 GetPos()
    {
        Vector3 pos;
        pos.x = Random.Range(-100f, 100f);
        pos.y = 30;
        pos.z = Random.Range(-100f, 100f);
        return pos;
    }
}
