/*
 * Plain holders for alliance war state: alliances, players, map grids and marches. Only the march
 * has a method, SetData, which copies a server march DTO into its fields.
 */
using slg.protocol;

// 联盟战的数据：联盟、玩家、地图格子、行军

public class WarAllianceData
{
	public long id;
	public string name = string.Empty;
	public int score;
	public WarSide side;
}

public class WarPlayerData
{
	public long id;
	public string name = string.Empty;
	public string icon = string.Empty;
	public long allianceId;
}

public class WarMapData
{
	public int posX;
	public int posY;
	public AllianceWarGridType type;
	public long allianceId;
	public long playerId;
	public bool isBroken;
}

public class WarMarchData
{
	public long marchId;
	public long playerId;
	public int startX;
	public int startY;
	public int endX;
	public int endY;
	public double startTime;
	public double endTime;
	public WarMarchState state;
	public int power;

	/// <summary>行军目标点</summary>
	public PositionDTO ToPos
	{
		// Builds a new PositionDTO on every read, from the stored end grid.
		get { return new PositionDTO { x = endX, y = endY }; }
	}

	public void SetData(WarMarchDTO dto)
	{
		marchId = dto.marchId;
		playerId = dto.playerId;
		// from and to must both be set on the DTO, since their fields are read directly.
		startX = dto.from.x;
		startY = dto.from.y;
		endX = dto.to.x;
		endY = dto.to.y;
		// 服务器时间为秒，与DatabaseManager.SysTimeMS相同
		startTime = dto.startTime;
		endTime = dto.endTime;
		state = dto.state;
		// Power falls back to 0 when the server did not send it.
		power = dto.powerSpecified ? dto.power : 0;
	}
}
