/*
 * Holds size settings for one texture keyed by its resource name: width, height, and a circleInfo
 * string array split from column 3 by ShareUtils.String2Array on ConfigManager.Comma.
 */
using UnityEngine;

/// <summary>
/// 图片优化配置
/// </summary>
[Config("resName")]
public class TextureReduceConfig : IConfig
{
    public string resName { get; private set; }
    /// <summary>
    /// 图片宽度
    /// </summary>
	public int textureWide;

    /// <summary>
    /// 图片高度
    /// </summary>
    public int textureHeight;

    public string[] circleInfo;

	public void Init(string[] datas)
    {
        int index = 0;
        resName = datas[index++];
        textureWide = int.Parse(datas[index++]);
        textureHeight = int.Parse(datas[index++]);

        ShareUtils.String2Array( datas[index++] , ConfigManager.Comma, ref circleInfo );
	}
}
