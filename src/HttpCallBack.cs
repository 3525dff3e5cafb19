using UnityEngine;

/// <summary>
/// The payload type is left to the caller; handlers must cast it.
/// </summary>
public delegate void HttpCallBack(object data);
/// <summary>
/// 回收垃圾，用于析构接口
/// </summary>
public interface IClear
{
	void Clear ();
}
