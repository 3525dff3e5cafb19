/*
 * Scales every child particle system once at Start by scaleSize, multiplying its start speed and
 * size and, where a renderer exists, its length and velocity stretch.
 */
using UnityEngine;

public class ParticleScale : MonoBehaviour
{
    public float scaleSize = 1.0f;
    void Start()
    {
        ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particle in particles)
        {
            particle.startSpeed *= this.scaleSize;
            particle.startSize *= this.scaleSize;
            ParticleSystemRenderer pr = particle.GetComponent<ParticleSystemRenderer>();
            if (pr)
            {
                pr.lengthScale *= this.scaleSize;
                pr.velocityScale *= this.scaleSize;
            }
        }
    }
}
