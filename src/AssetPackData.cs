/// <summary>One file of an AssetPack: resource id, folder, extension, size in bytes and hash.</summary>
[System.Serializable]
public class AssetPackData
{
	public string id;
	public string path;
	public string extension;
	public int size;
	public string hash;
}
