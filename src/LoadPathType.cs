/// <summary>
/// Byte-backed; StreamingAssetsPath = 0 is the default.
/// </summary>
public enum LoadPathType : byte
{
	/// <summary>
	/// Streaming Assets Path 可读写
	/// </summary>
	StreamingAssetsPath = 0,
	/// <summary>
	/// 外存的Application dataPath
	/// </summary>
	PersistentDataPath = 1,
	/// <summary>
	/// 从网络端获取数据
	/// </summary>
	Web = 2,
}
