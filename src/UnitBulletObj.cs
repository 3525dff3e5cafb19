/*
 * Returns its scene object to the pool under its resource name, then runs base cleanup.
 */
using UnityEngine;

public class UnitBulletObj : BulletObjBase {

    public override void Dispose() {
        if (this.gameObject != null) {
            PoolManager.Instance.AddToPool(bulletRes, this.gameObject);
        }

        base.Dispose();
    }
}
