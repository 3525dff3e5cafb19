/*
 * Puts a cropped texture under a UI parent. Each Add method looks up the texture's shape config by
 * name and reuses the parent's child named TextureReduceItem, or takes one from the pool. It then
 * loads the texture from the asset bundle and applies a circle, rectangle or square crop. Configs
 * are read once when the singleton is built, and RemoveTexture clears an item and pools it.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class TextureReduceManager {
    public static readonly TextureReduceManager Instance = new TextureReduceManager();

    //贴图配置数据
    private Dictionary<string, TextureReduceConfig> textureReduceDict;

    [NoToLua]
    public TextureReduceManager() {
        // The table is read in the constructor, so ConfigManager must be ready before Instance is
        // first touched.
        textureReduceDict = ConfigManager.Instance.GetConfig<string, TextureReduceConfig>(false);
    }

    //根据名字获取配置
    private TextureReduceConfig GetConfig(string resName) {
        TextureReduceConfig config;
        textureReduceDict.TryGetValue(resName, out config);
        // Returns null for unknown names; callers skip shaping when it is null.
        return config;
    }

    /// <summary>
    /// 年代icon特殊处理
    /// </summary>
    public GameObject AddCircleTexture(Transform parent, string packageName, string textureName, 
        float scale) {
        var textureReduceConfig = GetConfig(textureName);
        // Looking the child up by name keeps one item per parent; repeated calls reshape the
        // existing one.
        var item = parent.Find("TextureReduceItem");
        GameObject itemGO = null;
        if ( item == null ) {
            itemGO = PoolManager.Instance.GetAtPool("Prefabs/UI/TextureReduceItem", parent);
            itemGO.name = "TextureReduceItem";
        }
        else {
            itemGO = item.gameObject;
        }

        var reduce = itemGO.GetComponent<TextureReduce>();
        var texture = ResourceManager.Instance.GetABResource(packageName, textureName) as Texture2D;
        reduce.SetTexture("Custom/ReduceCircle", packageName, textureName, texture, scale);
        // circleInfo holds centre x, centre y and radius as strings, parsed with the invariant
        // culture so a decimal point reads the same under any locale.
        if ( textureReduceConfig != null ) {
            reduce.SetCircle(textureReduceConfig.textureWide, textureReduceConfig.textureHeight,
                float.Parse(textureReduceConfig.circleInfo[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(textureReduceConfig.circleInfo[1], System.Globalization.CultureInfo.InvariantCulture),
                float.Parse(textureReduceConfig.circleInfo[2], System.Globalization.CultureInfo.InvariantCulture));
        }

        return itemGO;
    }

    /// <summary>
    /// 年龄模块主要用到
    /// </summary>
    public GameObject AddRectTexture(Transform parent, string packageName, string textureName,
        float scale) {
        var textureReduceConfig = GetConfig(textureName);
        var item = parent.Find("TextureReduceItem");
        GameObject itemGO = null;
        if ( item == null ) {
            itemGO = PoolManager.Instance.GetAtPool("Prefabs/UI/TextureReduceItem", parent);
            itemGO.name = "TextureReduceItem";
        }
        else {
            itemGO = item.gameObject;
        }

        var reduce = itemGO.GetComponent<TextureReduce>();
        // Here the texture is loaded and the material recreated on every call, unlike
        // AddSquareTexture.
        var texture = ResourceManager.Instance.GetABResource(packageName, textureName) as Texture2D;
        reduce.SetTexture("Custom/ReduceRect", packageName, textureName, texture, scale);

        if ( textureReduceConfig != null ) {
            var point = new Vector2(
                float.Parse(textureReduceConfig.circleInfo[0], System.Globalization.CultureInfo.InvariantCulture)
                , float.Parse(textureReduceConfig.circleInfo[1], System.Globalization.CultureInfo.InvariantCulture));
            var diameter = float.Parse(textureReduceConfig.circleInfo[2], System.Globalization.CultureInfo.InvariantCulture);
            // Builds a square of side 2 × diameter around the point and flips y to a bottom
            // origin. Height 100, point (60, 30) and diameter 10 give start (50, 60) and size 20.
            var startPosX = point.x - diameter;
            var startPosY = textureReduceConfig.textureHeight - point.y - diameter;
            // The last two arguments are sizes, which SetRect adds to the start.
            reduce.SetRect(textureReduceConfig.textureWide, textureReduceConfig.textureHeight,
                startPosX,
                startPosY,
                diameter * 2,
                diameter * 2);
        }

        return itemGO;
    }

    public GameObject AddSquareTexture(Transform parent, string packageName, string textureName,
        float scale) {
        var textureReduceConfig = GetConfig(textureName);
        var item = parent.Find("TextureReduceItem");
        GameObject itemGO = null;
        if ( item == null ) {
            itemGO = PoolManager.Instance.GetAtPool("Prefabs/UI/TextureReduceItem", parent);
            itemGO.name = "TextureReduceItem";
        }
        else {
            itemGO = item.gameObject;
        }

        var reduce = itemGO.GetComponent<TextureReduce>();
        // The item is rebuilt only when it has no UITexture or its package, texture or scale
        // differ from the request. Repeated calls with the same arguments keep the current
        // material and crop.
        if ( reduce.uiTexture == null
            || (reduce.uiTexture != null
            && (reduce.textureName != textureName
            || reduce.packageName != packageName
            || reduce.textureScale != scale)) ) {
            var texture = ResourceManager.Instance.GetABResource(packageName, textureName) as Texture2D;
            reduce.SetTexture("Custom/ReduceRect", packageName, textureName, texture, scale);
            if ( textureReduceConfig != null ) {
                reduce.SetSquare(textureReduceConfig.textureWide, textureReduceConfig.textureHeight,
                    float.Parse(textureReduceConfig.circleInfo[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(textureReduceConfig.circleInfo[1], System.Globalization.CultureInfo.InvariantCulture),
                    float.Parse(textureReduceConfig.circleInfo[2], System.Globalization.CultureInfo.InvariantCulture));
            }
        }
        return itemGO;
    }

    /// <summary>
    /// 贴图资源回收
    /// </summary>
    public void RemoveTexture(GameObject itemGO) {
        var reduce = itemGO.GetComponent<TextureReduce>();
        // Clearing first resets the identity fields, so a pooled item reused by AddSquareTexture
        // is rebuilt rather than matched against stale values.
        if ( reduce != null ) reduce.Clear();
        PoolManager.Instance.AddToPool("Prefabs/UI/TextureReduceItem", itemGO);
    }
}
