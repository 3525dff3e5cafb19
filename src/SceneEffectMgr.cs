/*
 * Spawns particle effects through ParticleManager, parented to a single static container shared by
 * every caller. Init must store that container before any static Add method runs. Dispose
 * deactivates the container's children, clears ParticleManager and drops the container. The
 * overloads differ only in how they place the particle: at a transform's pose, at a bare point,
 * with an offset, flattened to the ground, or with explicit Euler angles.
 */
using UnityEngine;
/// <summary>
/// 场景特效管理起
/// </summary>
public class SceneEffectMgr
{
    /// <summary>
    /// Static, so one container serves all units; after Dispose it is null until Init runs again.
    /// </summary>
    public static Transform EffectContainer;

    public SceneEffectMgr()
    {

    }
    public void Init(Transform effectContainer)
    {
        EffectContainer = effectContainer;
    }
    public void Dispose()
    {
        if (EffectContainer.transform.childCount >= 0)
        {
            for (int i = 0; i < EffectContainer.transform.childCount; i++)
            {
                // Children are only deactivated, not destroyed, before the manager is cleared.
                EffectContainer.GetChild(i).gameObject.SetActive(false);
            }
        }
        ParticleManager.Instance.Clear();
        EffectContainer = null;
    }
    public static void AddTempSceneEffect(string effectRes, Transform parentTf)
    {
        //修改粒子，绑定点固定
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, 0, EffectContainer, true, false);
        if (particle != null)
        {
            particle.SetPosition(parentTf.position);
            particle.SetRotation(parentTf.rotation);
            particle.SetScale(Vector3.one);
        }
    }

    /// <summary>
    /// Returns the particle so callers can adjust it further, or null when ParticleManager could
    /// not create it.
    /// </summary>
    public static ParticleEntity AddTempSceneEffect(string effectRes, Vector3 pos, float life = 0)
    {
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, life, EffectContainer, true, false);
        if (particle != null)
        {
            particle.SetPosition(pos);
            return particle;
        }
        return null;
    }

    public static ParticleEntity AddTempSceneEffectInWorldSpace(string effectRes, Transform parentTf, float life = 0)
    {
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, life, EffectContainer, true, false);
        if (particle != null)
        {
            // TransformPoint(Vector3.zero) is the transform's world origin, the same point as
            // parentTf.position.
            particle.SetPosition(parentTf.TransformPoint(Vector3.zero));
            particle.SetRotation(parentTf.rotation);
        }
        return particle;
    }

    public static void AddTempSceneEffectInWorldSpace(string effectRes, Vector3 pos, float life = 0)
    {
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, life, EffectContainer, true, false);
        if (particle != null)
        {
            particle.SetPosition(pos);
        }
    }
    public static void AddTempSceneEffectInWorldSpaceAddOffset(string effectRes, Transform parentTf, float OffsetX = 0, float OffsetY = 0, float OffsetZ = 0, float life = 0)
    {
        //修改粒子，绑定点固定
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, life, EffectContainer, true, false);
        if (particle != null)
        {
            particle.SetRotation(parentTf.rotation);
            // Offsets are added along world axes, not the transform's local axes, so a rotated
            // parent does not turn the offset.
            particle.SetPosition(new Vector3(parentTf.position.x + OffsetX, parentTf.position.y + OffsetY, parentTf.position.z + OffsetZ));
        }
    }
    public static void AddTempSceneEffectBulletExtar(string effectRes, Transform parentTf, float life = 0)
    {
        //修改粒子，绑定点固定
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, life, EffectContainer, true, false);
        if (particle != null)
        {
            // Keeps only the y and w quaternion components, which for a rotation purely about the
            // vertical axis is the same yaw; y is forced to 0 so the effect sits on the ground
            // plane.
            particle.SetRotation(new Quaternion(0, parentTf.rotation.y, 0, parentTf.rotation.w));
            particle.SetPosition(new Vector3(parentTf.position.x, 0, parentTf.position.z));

        }
    }

    public static void AddTempSceneEffectSetRotate(string effectRes, Transform parentTf, Vector3 eftRt)
    {
        //修改粒子，绑定点固定
        ParticleEntity particle = ParticleManager.Instance.Add(effectRes, effectRes, 0, EffectContainer, true, false);
        if (particle != null)
        {
            particle.SetPosition(parentTf.position);
            // Euler angles are in degrees, applied by Unity in Z, X, Y order.
            particle.SetRotation(Quaternion.Euler(eftRt.x, eftRt.y, eftRt.z));
        }
    }
}
