/*
 * Drives harvest feedback from one shared instance. Play spawns a floating value tip over a
 * building, a running total tip at the resource's HUD slot, a burst of flying icons and an
 * optional donation tip, then schedules pickup sounds. Init must run first, since it records per
 * resource the HUD icon the icons fly to, the scale tween replayed on arrival and the anchor for
 * the total tip. Spawned objects come from PoolManager and are tracked in lists; the objects call
 * the Remove methods to return themselves, and Clear pools whatever is still out.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ResourceHarvestManager {
    public static readonly ResourceHarvestManager Instance = new ResourceHarvestManager();

    [NoToLua]
    public Dictionary<eProperty, Transform> resTargetTFDic = new Dictionary<eProperty, Transform>();

    [NoToLua]
    public Dictionary<eProperty, TweenScale> resTargetTweenScaleDic = new Dictionary<eProperty, TweenScale>();

    /// <summary>
    /// Anchors (the EffectTF children) that the per-resource total tips are parented to.
    /// </summary>
    [NoToLua]
    private Dictionary<eProperty, Transform> resTFDic = new Dictionary<eProperty, Transform>();

    /// <summary>
    /// One total tip per resource, reused so that repeated harvests add up in a single label.
    /// </summary>
    private Dictionary<eProperty, ResourceHarvestTip> resDic = new Dictionary<eProperty, ResourceHarvestTip>();

    private List<GameObject> resList = new List<GameObject>();

    private List<GameObject> resEffList = new List<GameObject>();
    private List<GameObject> donateList = new List<GameObject>();

    /// <summary>
    /// Each group is guarded only by the Gold key, which relies on the four keys being added
    /// together; this keeps repeated calls from throwing on duplicate keys. The tween group reads
    /// the icon transforms, so it must follow the first group.
    /// </summary>
    public void Init(GameObject gold, GameObject wood, GameObject stone, GameObject ironOre) {
        if ( !resTargetTFDic.ContainsKey(eProperty.Gold) ) {
            resTargetTFDic.Add(eProperty.Gold, gold.transform.Find("Icon"));
            resTargetTFDic.Add(eProperty.Wood, wood.transform.Find("Icon"));
            resTargetTFDic.Add(eProperty.Stone, stone.transform.Find("Icon"));
            resTargetTFDic.Add(eProperty.Iron, ironOre.transform.Find("Icon"));
        }

        if ( !resTargetTweenScaleDic.ContainsKey(eProperty.Gold) ) {
            resTargetTweenScaleDic.Add(eProperty.Gold, resTargetTFDic[eProperty.Gold].GetComponent<TweenScale>());
            resTargetTweenScaleDic.Add(eProperty.Wood, resTargetTFDic[eProperty.Wood].GetComponent<TweenScale>());
            resTargetTweenScaleDic.Add(eProperty.Stone, resTargetTFDic[eProperty.Stone].GetComponent<TweenScale>());
            resTargetTweenScaleDic.Add(eProperty.Iron, resTargetTFDic[eProperty.Iron].GetComponent<TweenScale>());
        }


        if ( !resTFDic.ContainsKey(eProperty.Gold) ) {
            resTFDic.Add(eProperty.Gold, gold.transform.Find("EffectTF"));
            resTFDic.Add(eProperty.Wood, wood.transform.Find("EffectTF"));
            resTFDic.Add(eProperty.Stone, stone.transform.Find("EffectTF"));
            resTFDic.Add(eProperty.Iron, ironOre.transform.Find("EffectTF"));
        }
    }

    /// <summary>
    /// Adds or replaces the destination for a resource code cast to eProperty; no scale tween is
    /// registered, so icons for a newly added type arrive without one.
    /// </summary>
    public void AddTarget(int type, GameObject targetGo) {
        resTargetTFDic[(eProperty)type] = targetGo.transform;
    }

    public void Play(eProperty type, Transform building, int value = 1, int limit = 1, int donate = 0, bool isDouble = false) {
        Transform parent = UIManager.Instance.GetLayer(UILayer.Default);
        // The icon count grows with the square root of the share of the limit, scaled so a full
        // share gives 15. 100 of 100 gives sqrt(225) = 15, and 25 of 100 gives sqrt(56.25) = 7. A
        // result of 0 still shows 1, and values above the limit are not capped.
        float f = (float) value / limit;
        int showIndex = (int) Mathf.Sqrt(f * 225.0f);
        showIndex = showIndex <= 0 ? 1 : showIndex;

        GameObject go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestTip", null);
        resList.Add(go);
        GameUtils.Reset(go.transform, parent);
        go.GetComponent<ResourceHarvestTip>()
          .SetData(type, value, building, isDouble, "FFCB17", 30, false);
        CheckUITip(type, value, isDouble);

        for ( int i = 0; i < showIndex; i++ ) {
            go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestEffect", null);
            resEffList.Add(go);
            GameUtils.Reset(go.transform, parent);
            // The loop index staggers each icon, and false marks the start as a world position
            // that SetData projects into UI space.
            go.GetComponent<ResourceHarvestEffect>().SetData(type, building.position, i, false);
        }

        if ( donate > 0 ) {
            go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestDonteTip", null);
            donateList.Add(go);
            GameUtils.Reset(go.transform, parent);
            go.GetComponent<ResourceHarvestDonteTip>().SetData(donate, building);
        }

        PlaySound(type, showIndex);
    }

    public void PlayGetProperty(int type, Vector3 start, int showIndex = 1) {
        Transform parent = UIManager.Instance.GetLayer(UILayer.Tip);

        // UI-origin pickups are capped at five icons and go on the Tip layer rather than Default.
        showIndex = showIndex < 5 ? showIndex : 5;
        for ( int i = 0; i < showIndex; i++ ) {
            GameObject go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestEffect", null);
            resEffList.Add(go);
            GameUtils.Reset(go.transform, parent);
            go.GetComponent<ResourceHarvestEffect>().SetData((eProperty) type, start, i, true);
        }
    }


    private void CheckUITip(eProperty type, int value, bool isDouble = false) {
        ResourceHarvestTip tip;
        // An existing tip adds to its resValue, which the tip resets to 0 when its fade ends, so
        // harvests sum only while it is fading. resTFDic uses the indexer, so a type that Init did
        // not set up throws.
        if ( resDic.TryGetValue(type, out tip) ) {
            tip.SetData(type, tip.resValue + value, resTFDic[type], isDouble, "FFCB17", 30, true);
        }
        else {
            var go = PoolManager.Instance.GetAtPool("View", "ResourceHarvestTip", null);
            GameUtils.Reset(go.transform, resTFDic[type]);
            tip = go.GetComponent<ResourceHarvestTip>();
            tip.SetData(type, value, resTFDic[type], isDouble, "FFCB17", 30, true);
            resDic.Add(type, tip);
        }

    }


    [NoToLua]
    public void RemoveResTip(GameObject obj) {
        resList.Remove(obj);
        PoolManager.Instance.AddToPool("ResourceHarvestTip", obj);
    }

    [NoToLua]
    public void RemoveEffect(GameObject obj) {
        resEffList.Remove(obj);
        PoolManager.Instance.AddToPool("ResourceHarvestEffect", obj);
    }

    [NoToLua]
    public void RemoveDonteTip(GameObject obj) {
        donateList.Remove(obj);
        PoolManager.Instance.AddToPool("ResourceHarvestDonteTip", obj);
    }

    void PlaySound(eProperty type, int showIndex) {
        // 7 icons give round(2.1) = 2 repeats, and one icon gives 0, which is clamped up to 1; the
        // count never exceeds 5 and is handed to TimerManager together with 0.25.
        int times = Mathf.RoundToInt(showIndex * 0.3f);
        times = Mathf.Clamp(times, 1, 5);
        TimerManager.Instance.Add((n) => { ResSound(type); }, 0.25f, times, true);
    }

    void ResSound(eProperty type) {
        // Resources other than the four listed leave sound at 0, which is still passed to
        // SoundManager.
        int sound = 0;
        switch ( type ) {
            case eProperty.Gold:
                sound = SoundId.DrawGold;
                break;
            case eProperty.Wood:
                sound = SoundId.DrawWood;
                break;
            case eProperty.Stone:
                sound = SoundId.DrawStone;
                break;
            case eProperty.Iron:
                sound = SoundId.DrawIron;
                break;
        }

        SoundManager.Instance.PlaySound(sound);
    }


    /// <summary>
    /// Lists are cleared only after their loops finish. Tips in resDic are pooled here too, because
    /// they are not returned when their fade ends.
    /// </summary>
    public void Clear() {
        int num = resList.Count;
        for ( int i = 0; i < num; i++ ) {
            PoolManager.Instance.AddToPool("ResourceHarvestTip", resList[i]);
        }

        resList.Clear();
        foreach ( ResourceHarvestTip go in resDic.Values ) {
            PoolManager.Instance.AddToPool("ResourceHarvestTip", go.gameObject);
        }

        resDic.Clear();

        num = resEffList.Count;
        for ( int i = 0; i < num; i++ ) {
            PoolManager.Instance.AddToPool("ResourceHarvestEffect", resEffList[i]);
        }

        resEffList.Clear();

        num = donateList.Count;
        for ( int i = 0; i < num; i++ ) {
            PoolManager.Instance.AddToPool("ResourceHarvestDonteTip", donateList[i]);
        }

        donateList.Clear();
    }
}
