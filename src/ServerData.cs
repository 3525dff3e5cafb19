using slg.protocol;

/// <summary>One game server as shown on the server globe and the world map.</summary>
public class ServerData
{
	/// <summary>Position number of the server on the world map.</summary>
	public int id;
	public int serverId;
	public ServerState serverState;
	/// <summary>Name of the server's king; empty while there is none.</summary>
	public string kingName = string.Empty;
	/// <summary>Name of the player's own role on this server; empty when the player has none there.</summary>
	public string playerName = string.Empty;
	public int level;

	public bool IsOwnPlayer
	{
		get { return !string.IsNullOrEmpty(playerName); }
	}
}
