/*
 * Base for bullet motion strategies: Start binds a bullet with its flight time and endpoints,
 * OnUpdate moves it each frame, and Dispose drops the bullet reference.
 */
using UnityEngine;

public abstract class BulletMoveBase
{
    protected BulletObjBase bullet;

    protected BulletMoveBase()
    {
    }

    public virtual void OnUpdate(float delta)
    {
        
    }

    public virtual void Start(BulletObjBase bullet, float allTime, Vector3 startPos, Vector3 endPos)
    {

    }

    protected float Vector3PlaneDis(Vector3 point1, Vector3 point2)
    {
        return Mathf.Sqrt((point1.x - point2.x) * (point1.x - point2.x) + (point1.z - point2.z) * (point1.z - point2.z));
    }

    public virtual void Dispose()
    {
        bullet = null;
    }
}
