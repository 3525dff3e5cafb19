/*
 * Moves a bullet in a straight line from startPos to endPos plus the bullet's hit offset over
 * allTime seconds, facing along that line. When the bullet reports a target position to follow,
 * each frame scales the progress made from the start. The scale is the horizontal distance from
 * the start to that target divided by the horizontal distance from the start to the original end.
 */
using UnityEngine;

public class BulletMoveLine : BulletMoveBase
{
    private float allTime;
    private float dTime;

    public Vector3 startPos;
    public Vector3 endPos;

    public float distance;
    public Vector3 dir;

    private bool isFlyToTarget;
    public Vector3 lastCalcPos;

    public BulletMoveLine() : base()
    {

    }

    public override void Start(BulletObjBase bullet, float allTime, Vector3 startPos, Vector3 endPos)
    {
        this.bullet = bullet;
        Reset(allTime ,startPos, endPos);
    }

    public void Reset(float allTime, Vector3 startPos, Vector3 endPos)
    {
        this.allTime = allTime;
        this.startPos = startPos;
        this.endPos = endPos + bullet.bulletHitOffset;
        this.dir = this.endPos - startPos;
        this.distance = dir.magnitude;
        dir.Normalize();
        bullet.transform.position = startPos;
        bullet.transform.rotation = Quaternion.LookRotation(dir);
        this.dTime = 0;

        if (bullet.GetNeedFixTargetPos(out lastCalcPos))
        {
            isFlyToTarget = true;
        }
        else
        {
            isFlyToTarget = false;
            this.lastCalcPos = this.endPos;
        }
    }

    public override void OnUpdate(float delta)
    {
        // Once the flight time is used up, the bullet stays where the last step left it.
        if (dTime >= this.allTime)
        {
            return;
        }

        dTime += delta;
        Vector3 nowPos = this.startPos + this.dir * (dTime / this.allTime) * distance;

        Vector3 effectPos = nowPos;
        if (isFlyToTarget)
        {
            Vector3 currentTargetPos = this.lastCalcPos;
            Vector3 curTarget;
            if (bullet.GetNeedFixTargetPos(out curTarget) && lastCalcPos != this.startPos)  // 子弹打到目标身上
            {
                lastCalcPos = curTarget;
            }
            // Example: with start at the origin, end at (10,0,0) and the tracked target at
            // (5,0,0), fixRate is 0.5, so at half time the bullet is drawn at (2.5,0,0). The rate
            // uses the target position from before this frame's update.
            float fixRate = this.Vector3PlaneDis(currentTargetPos, this.startPos) / this.Vector3PlaneDis(this.endPos, this.startPos);

            effectPos = (nowPos - this.startPos) * fixRate + this.startPos;
        }
        else
        {
            effectPos = nowPos;
        }
        bullet.transform.position = effectPos;
    }
}
