using UnityEngine;

/// <summary>
/// 析构接口
/// </summary>
public interface IDispose {
	/// <summary>
	/// Separate from System.IDisposable, so a using block does not call it.
	/// </summary>
	void Dispose();
}
