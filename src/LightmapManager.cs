/*
 * Replaces the scene's lightmap set with the given textures, one LightmapData per index, so the
 * texture at index i becomes lightmap i for renderers.
 */
using UnityEngine;

public class LightmapManager
{
    public static void SetLightmap(Texture2D[] farList)
    {
        int count = farList.Length;
        LightmapData[] lightmaps = new LightmapData[count];
        LightmapData temp;
        for (int i = 0; i < count; i++)
        {
            temp = new LightmapData();
            temp.lightmapColor = farList[i];
            lightmaps[i] = temp;
        }
        LightmapSettings.lightmaps = lightmaps;
    }

    public static void SetLightmap(Texture2D[] farList, Texture2D[] nearList)
    {
        // Pairs are matched by index, so unequal lengths log an error and leave the current
        // lightmaps as they are.
        if (farList.Length != nearList.Length)
        {
            GameUtils.LogError("灯光贴图数量不对.");
            return;
        }

        int count = farList.Length;
        LightmapData[] lightmaps = new LightmapData[count];
        LightmapData temp;
        for (int i = 0; i < count; i++)
        {
            temp = new LightmapData();
            temp.lightmapColor = farList[i];
            // The second list fills the directional slot.
            temp.lightmapDir = nearList[i];
            lightmaps[i] = temp;
        }
        LightmapSettings.lightmaps = lightmaps;
    }
}
