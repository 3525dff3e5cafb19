using UnityEngine;

/// <summary>
/// Floats a damage number upward at 15 units per second and destroys it after life seconds.
/// </summary>
public class HpNumFlyUp : MonoBehaviour
{
    private float life = 1f;

    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, life);
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the world y but sets the local y, which is the same only while the parent sits at
        // zero height.
        GameUtils.SetLocalPosY(this.transform, this.transform.position.y + Time.deltaTime * 15);
    }
}
