/// <summary>The logged-in player's own data, filled from PlayerDTO by PlayerDatabase.</summary>
public class Player
{
	public long pid;
	public string openid = string.Empty;
	public string nickName = string.Empty;
	public int level;
	public int levelRewarded;
	public int posX;
	public int posY;
	public bool HasChangedName;
	public string icon = string.Empty;
	public int image;
	public long nextIconTime;
	public string createAccountVersion = string.Empty;
	public long allianceId;
	public string allianceName = string.Empty;
	public string allianceShortName = string.Empty;
	/// <summary>The player's rank in the alliance.</summary>
	public int alliancePos;
	public int allianceScore;

	public Player()
	{
	}
}
