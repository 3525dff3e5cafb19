/*
 * Wraps one SpriteAtlas, obtained from ResourceManager by id, and turns its frame tables into
 * Unity sprites on demand. Both lookups build the key from the action's byte value and the
 * direction. GetSpriteDatas memoizes one SpriteData array per action and direction, and creates
 * each Sprite only on the first use of that frame. The sprite is stored on the atlas's own
 * SpriteData, so every array that names the same frame shares it. Dispose empties both caches and
 * unloads the atlas and its texture.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 动画缓存
/// </summary>
public class AnimationCache
{
    /// <summary>动画图集</summary>
    private SpriteAtlas spriteAtlas;
    /// <summary>动画数据</summary>
    private Dictionary<ActionType, Dictionary<int, SpriteData[]>> aniDic;

    public AnimationCache(string id)
    {
        spriteAtlas = ResourceManager.Instance.GetResource<SpriteAtlas>(id);
        aniDic = new Dictionary<ActionType, Dictionary<int, SpriteData[]>>();
    }

    /// <summary>
    /// 获取动画数据
    /// </summary>
    /// <param name="action">动作类型</param>
    /// <param name="direction">动作方向</param>
    /// <returns></returns>
    public AnimationData GetAnimationData(ActionType action, int direction)
    {
        if (spriteAtlas != null && spriteAtlas.animationDic != null)
        {
            AnimationData data;
            // For example, an action whose byte value is 2 with direction 3 gives the key "2_3".
            string key = string.Format("{0}_{1}", (byte)action, direction);
            spriteAtlas.animationDic.TryGetValue(key, out data);
            return data;
        }
        return null;
    }

    /// <summary>
    /// 获取精灵图片组
    /// </summary>
    /// <param name="action">动作类型</param>
    /// <param name="direction">动作方向</param>
    /// <returns>精灵数组</returns>
    public SpriteData[] GetSpriteDatas(ActionType action, int direction)
    {
        Dictionary<int, SpriteData[]> directionDic;
        if (!aniDic.TryGetValue(action, out directionDic))
        {
            directionDic = new Dictionary<int, SpriteData[]>();
            aniDic.Add(action, directionDic);
        }
        SpriteData[] sprites;
        // An array is cached only when the atlas has an animation for the key. Otherwise null is
        // returned and nothing is stored, so a later call tries again.
        if (!directionDic.TryGetValue(direction, out sprites) && spriteAtlas != null && spriteAtlas.dataDic != null && spriteAtlas.animationDic != null)
        {
            AnimationData animationData;
            string key = string.Format("{0}_{1}", (byte)action, direction);
            if (spriteAtlas.animationDic.TryGetValue(key, out animationData))
            {
                SpriteData data;
                Sprite sprite;
                Vector2 pivot;
                int max = animationData.frames.Length;
                sprites = new SpriteData[max];

                for (int i = 0; i < max; i++)
                {
                    // A frame name missing from dataDic leaves a null slot at that index.
                    if (spriteAtlas.dataDic.TryGetValue(animationData.frames[i], out data))
                    {
                        if (data.sprite == null)
                        {
                            // The pivot is the centre of the untrimmed source size, shifted by the
                            // trim offset and normalised by the trimmed rect. For example, sw 100,
                            // ox 10 and w 60 give (50 - 10) / 60 ≈ 0.667.
                            pivot.x = (data.sw * 0.5f - data.ox) / data.w;
                            pivot.y = (data.sh * 0.5f - data.oy) / data.h;
                            sprite = Sprite.Create(spriteAtlas.texture, new Rect(data.x, data.y, data.w, data.h), pivot);
                            sprite.name = animationData.frames[i];
                            data.sprite = sprite;
                        }
                        sprites[i] = data;
                    }
                }
                directionDic.Add(direction, sprites);
            }
        }
        return sprites;
    }

    public void Dispose()
    {
        foreach (Dictionary<int, SpriteData[]> dic in aniDic.Values)
        {
            dic.Clear();
        }
        aniDic.Clear();
        aniDic = null;
        if (spriteAtlas != null)
        {
            // The atlas tables are cleared before the texture and the atlas itself are unloaded
            // with Resources.UnloadAsset.
            spriteAtlas.datas = null;
            spriteAtlas.dataDic.Clear();
            spriteAtlas.animations = null;
            spriteAtlas.animationDic.Clear();
            Resources.UnloadAsset(spriteAtlas.texture);
            spriteAtlas.texture = null;
            Resources.UnloadAsset(spriteAtlas);
            spriteAtlas = null;
        }
    }
}
