using System.Collections.Generic;

/// <summary>A pack of downloaded resource files, listed as AssetPackData entries.</summary>
[System.Serializable]
public class AssetPack
{
	public List<AssetPackData> datas = new List<AssetPackData>();
}
