/*
 * Flies a bullet along a gravity arc from startPos to endPos plus the hit offset in allTime
 * seconds. Each frame integrates velocity into curLogicPos and turns the bullet toward its
 * direction of travel. When the bullet reports a target to follow, only the horizontal part of the
 * path is scaled by how far that target now lies from the start compared with the original end;
 * the height follows the unscaled arc.
 */
using UnityEngine;

public class BulletMoveParabola : BulletMoveBase
{
    private float allTime;
    private float gravity;
    private Vector3 startSpeed;
    private Vector3 startPos;
    private Vector3 endPos;

    private Vector3 gravityVector;

    private float dTime;
    public Vector3 lastPos;

    private bool isFlyToTarget;
    public Vector3 curLogicPos;

    public Vector3 lastCalcPos;

    public BulletMoveParabola(float gravity) : base()
    {
        this.gravity = gravity;
        gravityVector = Vector3.zero;
    }

    public override void Start(BulletObjBase bullet, float allTime, Vector3 startPos, Vector3 endPos)
    {
        this.bullet = bullet;
        this.allTime = allTime;
        bullet.transform.position = startPos;
        this.curLogicPos = startPos;
        this.startPos = startPos;
        this.endPos = endPos + bullet.bulletHitOffset;
        this.lastPos = startPos;
        this.dTime = 0;
        // The initial velocity is chosen so that constant gravity reaches endPos at allTime; the
        // vertical part is dy/T - g*T/2. Example: dy 0, T 2 and gravity -10 give 10, and 10*2 +
        // 0.5*(-10)*4 = 0.
        this.startSpeed = new Vector3((this.endPos.x - startPos.x) / allTime, (this.endPos.y - startPos.y) / allTime - 0.5f * gravity * allTime, (this.endPos.z - startPos.z) / allTime);

        if (bullet.GetNeedFixTargetPos(out lastCalcPos))
        {
            isFlyToTarget = true;
        }
        else
        {
            isFlyToTarget = false;
            lastCalcPos = this.endPos;
        }
    }

    public override void OnUpdate(float delta)
    {
        if (dTime >= allTime)
        {
            return;
        }
        dTime += delta;
        gravityVector.y = this.gravity * dTime;
        // The step uses the velocity at the end of the step, because dTime has already been
        // increased, so the drawn path only approximates the exact arc and may miss endPos
        // slightly.
        Vector3 nowPos = curLogicPos + (this.startSpeed + this.gravityVector) * delta;
        curLogicPos = nowPos;
        Vector3 effectPos = nowPos;
        if (isFlyToTarget)
        {
            Vector3 currentTargetPos = lastCalcPos;
            Vector3 curTarget;
            if (bullet.GetNeedFixTargetPos(out curTarget))
            {
                lastCalcPos = curTarget;
            }
            currentTargetPos = lastCalcPos;
            float fixRate = this.Vector3PlaneDis(currentTargetPos, this.startPos) / this.Vector3PlaneDis(this.endPos, this.startPos);

            Vector3 localPos = nowPos - startPos;
            localPos.y = 0;
            localPos *= fixRate;
            localPos += startPos;
            localPos.y = nowPos.y;

            effectPos = localPos;
        }
        else
        {
            effectPos = nowPos;
        }
        bullet.transform.position = effectPos;
        // Skips the rotation when the bullet did not move, since LookRotation needs a non-zero
        // direction.
        if ((effectPos - lastPos) != Vector3.zero)
        {
            bullet.transform.rotation = Quaternion.LookRotation(effectPos - lastPos);
        }
        lastPos = effectPos;
    }
}
