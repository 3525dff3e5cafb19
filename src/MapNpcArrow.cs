/*
 * Flies one pooled arrow object on a ballistic arc from a start point to a target. Start works out
 * the flight time and the launch velocity. Each Update call moves the arrow one step, turns it
 * along its path and flags it for removal once the clock passes its end time.
 */
using UnityEngine;

public class MapNpcArrow
{
    private GameObject gameObject;
    private Transform transform;

    // 射速
    private const float ShotSpeed = 3f;
    // 重力
    private const float G = -8f;

    private Vector3 startSpeed;
    private Vector3 Gravity;

    private float dTime;
    public bool isRemove;
    private double endTime;

    private float allTime = 1f;

    public Vector3 lastPos;

    public MapNpcArrow(GameObject go)
    {
        gameObject = go;
        transform = gameObject.transform;

        Gravity = Vector3.zero;
    }

    public void Start(Vector3 startPos, Vector3 endPos)
    {
        // Flight time is distance over a speed of 3; for a distance of 6, allTime is 2.
        allTime = Vector3.Distance(startPos, endPos) / MapNpcArrow.ShotSpeed;
        endTime = DatabaseManager.SysTimeMS + allTime;

        transform.position = startPos;
        lastPos = startPos;
        
        // The vertical speed adds -0.5 * G * t so gravity brings the arrow back to the target
        // height at time t: with dy = 0 and t = 2, vy = 8, and 8*2 - 4*2*2 = 0.
        startSpeed = new Vector3((endPos.x - startPos.x) / allTime, ((endPos.y - startPos.y) / allTime) - 0.5f * MapNpcArrow.G * allTime, (endPos.z - startPos.z) / allTime);
    }

    public void Update()
    {
        if (DatabaseManager.SysTimeMS - endTime > 0.2)
        {
            isRemove = true;
            return;
        }

        // dTime accumulates fixed steps, so Gravity.y is the speed gained from gravity so far,
        // added to the launch velocity.
        Gravity.y = MapNpcArrow.G * (dTime += Time.fixedDeltaTime);

        Vector3 pos = transform.position + (startSpeed + Gravity) * Time.fixedDeltaTime;
        transform.position = pos;
        // Faces the arrow along the step just taken.
        transform.rotation = Quaternion.LookRotation(pos - lastPos);
        lastPos = pos;
    }

    /// <summary>
    /// Returns the object to the "MapNpcArrow" pool and drops the references, so further calls do
    /// nothing.
    /// </summary>
    public void Clear()
    {
        if (gameObject != null)
        {
            PoolManager.Instance.AddToPool("MapNpcArrow", gameObject);

            gameObject = null;
            transform = null;
        }
    }
}
