using UnityEngine;

/// <summary>
/// 用来获取节点
/// </summary>
public delegate int GetNodeDelegate ();
