/*
 * Only provides one shared instance; the class holds no state or behaviour.
 */
using UnityEngine;
using slg.protocol;
using ProtoBuf;

/// <summary>
/// 地图服务器连接管理
/// </summary>
public class ConnectMapServerManager
{
	public static readonly ConnectMapServerManager Instance = new ConnectMapServerManager();


	public ConnectMapServerManager()
	{
	}
}
