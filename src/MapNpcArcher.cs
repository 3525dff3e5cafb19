/*
 * Drives an archer model's Animator through boolean parameters and keeps the arrows it has fired.
 * Init must run first: it stores the arrow start point and target marker and creates the arrow
 * list, and Update does nothing until then. Each frame Update steps the live arrows and returns
 * finished ones to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNpcArcher : MonoBehaviour
{
    private Transform mTransform;

    private List<MapNpcArrow> arrowList;
    private Transform arrowParent;
    private Transform endTf;
    /// <summary>
    /// Target position captured once in Init; each shot jitters from this base, so the offsets do
    /// not build up on endTf.
    /// </summary>
    private Vector3 endPos;

    private Animator anim;

    public void Init(Transform arrowParent, Transform endTf)
    {
        this.arrowParent = arrowParent;
        this.endTf = endTf;

        endPos = this.endTf.localPosition;

        mTransform = transform;

        anim = mTransform.GetComponent<Animator>();

        arrowList = new List<MapNpcArrow>();
    }

    private void Update()
    {
        if (mTransform != null)
        {
            int length = arrowList.Count;
            if (length > 0)
            {
                MapNpcArrow curMapNpcArrow;
                for (int i = 0; i < length; i++)
                {
                    curMapNpcArrow = arrowList[i];
                    // A finished arrow gives its object back to the pool and leaves the list;
                    // length is lowered to match the shorter list.
                    if (curMapNpcArrow.isRemove)
                    {
                        curMapNpcArrow.Clear();
                        arrowList.Remove(curMapNpcArrow);
                        length--;
                    }
                    else
                    {
                        curMapNpcArrow.Update();
                    }
                }
            }
        }
    }

    public void SetXiuXian()
    {
        anim.SetBool("isXiuxian", true);
    }
    public void SetAttack()
    {
        anim.SetBool("isAttack", true);
    }
    public void StopAttack()
    {
        anim.SetBool("isAttack", false);
    }

    // 放箭
    private void ShotArrow()
    {
        GameObject arrowGo = PoolManager.Instance.GetAtPool("MapNpcArcher", "MapNpcArrow", arrowParent);
        GameUtils.ResetShader(arrowGo);

        MapNpcArrow mapNpcArrow = new MapNpcArrow(arrowGo);

        // Each shot lands up to 0.5 to either side in x and up to 1 further along z than the base
        // target.
        endTf.localPosition = new Vector3(endPos.x + Random.Range(-0.5f, 0.5f), endPos.y, endPos.z + Random.Range(0f, 1f));
        // Start and end are taken in world space from arrowParent and the moved endTf.
        mapNpcArrow.Start(arrowParent.position, endTf.position);

        arrowList.Add(mapNpcArrow);
    }

    /// <summary>
    /// Returns every live arrow's object to the pool; Dispose then drops the list.
    /// </summary>
    public void Clear()
    {
        int length = arrowList.Count;
        for (int i = 0; i < length; i++)
        {
            arrowList[i].Clear();
        }
        arrowList.Clear();
    }
    public void Dispose()
    {
        Clear();
        arrowList = null;
    }
}
