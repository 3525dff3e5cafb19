/*
 * Plays a unit's death visuals. PlayDeadTurnDarkEffect starts timers that Update uses: after a
 * random 1.2 to 1.5 s it hides the normal shadow, moves the hierarchy to the Default layer and
 * sinks the object at 2 units per second. CancelDeadTurnDarkEffect stops this and puts the
 * hierarchy back on the Unit layer, with the shadows reactivated on the Shadow layer.
 */
using UnityEngine;

public class UnitObjDeadEffectControl : MonoBehaviour
{
    private bool isShowTurnDarkEffect;
    private float turnDarkTime;

    private float deadGoDonwBeginTime = 1.2f;
    private const float goDownSpeed = 2f;
    private float deadTime;
    private bool isGoingDown;
    private Transform texShadowTF;
    private Transform texDealthShadowTF;

    Material sharedMaterial;
    void Start()
    {
        texShadowTF = transform.Find("Model/Tex_Shadow");
        texDealthShadowTF = transform.Find("Model/Tex_Shadow_dead");
        Renderer[] renderers = transform.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renderers)
        {
            // sharedMaterial is shared by every renderer that uses the material, so this
            // _DeadColor value reaches all of them.
            render.sharedMaterial.SetColor("_DeadColor", new Color(0.27f, 0.27f, 0.27f, 1f));
        }
    }

    void Update()
    {
        if (isShowTurnDarkEffect)
        {
            turnDarkTime += Time.deltaTime;

            // The ratio is (turnDarkTime - 1) / 0.6 clamped to 0..0.6. It stays 0 for the first
            // second; 1.3 s gives 0.5, and it reaches 0.6 from 1.36 s.
            float timeMinus = turnDarkTime - 1;
            float time = 0.6f;
            timeMinus *= 1f / time;
            float deadColorRadio = Mathf.Clamp(timeMinus, 0, time);
            SetMeterialDeadColorRate(deadColorRadio);

            deadTime += Time.deltaTime;
            if (deadTime > deadGoDonwBeginTime)
            {
                // Runs once per death; the layer change walks the whole hierarchy, including
                // inactive children.
                if (!isGoingDown)
                {
                    isGoingDown = true;
                    if (texShadowTF != null)
                    {
                        texShadowTF.gameObject.SetActive(false);
                    }
                    SetGameObjectLayer(gameObject, LayerMask.NameToLayer("Default"));
                }
                // The sinking goes on for as long as the effect is on; only
                // CancelDeadTurnDarkEffect clears that flag.
                transform.localPosition = transform.localPosition - new Vector3(0, goDownSpeed * Time.deltaTime, 0);
            }
        }
    }
	
    /// <summary>
    /// 播放死亡渐变偏色效果
    /// </summary>
    public void PlayDeadTurnDarkEffect()
    {
        isShowTurnDarkEffect = true;
        turnDarkTime = 0f;
        deadTime = 0f;
        // A random start for the sinking keeps units that die together from dropping in step.
        deadGoDonwBeginTime = UnityEngine.Random.Range(1.2f, 1.5f);      
        SetMeterialDeadColorRate(0);
    }

    public void CancelDeadTurnDarkEffect()
    {
        isShowTurnDarkEffect = false;
        turnDarkTime = 0f;
        isGoingDown = false;
        SetGameObjectLayer(gameObject, LayerMask.NameToLayer("Unit"));

        Renderer[] renderers = transform.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in renderers)
        {
        }

        if (texShadowTF != null)
        {
            texShadowTF.gameObject.SetActive(true);
            texShadowTF.gameObject.layer = LayerMask.NameToLayer("Shadow");
        }
        if (texDealthShadowTF != null)
        {
            texDealthShadowTF.gameObject.layer = LayerMask.NameToLayer("Shadow");
        }
    }

    private void SetMeterialDeadColorRate(float rate)
    {
    }

    private void SetGameObjectLayer(GameObject go, int layer)
    {
        go.layer = layer;
        // The array includes go's own transform, and true also includes inactive children.
        Transform[] trans = go.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in trans)
        {
            t.gameObject.layer = layer;
        }
    }

}
