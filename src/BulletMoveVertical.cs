/*
 * Flies a bullet straight up for the first half of allTime and straight down onto the end point in
 * the second half, at a constant speed of 240 units per half. It shrinks while rising and grows
 * back while falling. The switch happens once, at the first update on or after halfTime.
 */
using UnityEngine;

public class BulletMoveVertical : BulletMoveBase
{
    private float allTime;
    private float halfTime;
    private bool isRise;
    private float dTime;

    public Vector3 startPos;
    public Vector3 endPos;

    public float speed;
    public Vector3 dir;
    public Vector3 ownerScale;
    public Vector3 endScale;
    public Vector3 nowScale;

    /// <summary>
    /// Scales are derived from the constructor argument: with (1,1,1), the stored ownerScale is 0.8
    /// and endScale is 0.4, so the bullet shrinks from 0.8 to 0.4 and back.
    /// </summary>
    public BulletMoveVertical(Vector3 ownerScale) : base()
    {
        this.ownerScale = ownerScale * 0.8f; ;
        this.endScale = ownerScale * 0.4f;
    }

    public override void Start(BulletObjBase bullet, float allTime, Vector3 startPos, Vector3 endPos)
    {
        this.bullet = bullet;
        Reset(allTime, startPos, endPos);
    }

    public void Reset(float allTime, Vector3 startPos, Vector3 endPos)
    {
        this.allTime = allTime;
        this.halfTime = allTime / 2;
        this.startPos = startPos;
        this.endPos = endPos + bullet.bulletHitOffset;
        this.dir = new Vector3(startPos.x,240, startPos.z) - startPos;
        // Example: allTime 2 gives halfTime 1 and a speed of 240 units per second.
        this.speed = 240 / this.halfTime;
        dir.Normalize();
        bullet.transform.position = startPos;
        bullet.transform.rotation = Quaternion.LookRotation(dir);
        this.dTime = 0;
        this.isRise = true;
    }

    public override void OnUpdate(float delta)
    {
        if (dTime >= this.allTime)
        {
            return;
        }

        // Turnaround: the start point jumps to height 240 directly above endPos, and the direction
        // flips to point down at endPos.
        if (dTime >= this.halfTime && this.isRise)
        {
            this.dir = this.endPos - new Vector3(endPos.x, 240, endPos.z);
            dir.Normalize();
            bullet.transform.position = startPos;
            bullet.transform.rotation = Quaternion.LookRotation(dir);
            this.startPos = new Vector3(endPos.x, 240, endPos.z);
            this.isRise = false;
        }

        dTime += delta;

        Vector3 effectPos = Vector3.zero;

        startPos += dir * speed * delta;
        effectPos = startPos;
        Vector3 curEffectPos = effectPos;

        bullet.transform.position = curEffectPos;
        // Vector3.Lerp clamps its fraction to [0,1], so an overshoot of dTime past halfTime or
        // allTime does not push the scale beyond its endpoints.
        if(this.isRise)
        {
            nowScale = Vector3.Lerp(this.ownerScale, this.endScale, this.dTime / this.halfTime);
        }
        else
        {
            nowScale = Vector3.Lerp(this.endScale, this.ownerScale, (this.dTime - this.halfTime) / this.halfTime);
        }
        bullet.SetBulletScale(nowScale);
    }
}
