/*
 * One march built from server data and reused through a static pool. SetData fills identity,
 * cells, world positions and participants, then the times; SetTimer replaces the times alone.
 * IsChange tells whether a fresh DTO differs from what is held. Army positions start at the route
 * ends and collapse to the target when battle starts. The attack animation window is checked
 * against DatabaseManager.SysTimeMS.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

/// <summary>
/// 一支行军：起点终点、时间、所属玩家和目标。时间单位与 DatabaseManager.SysTimeMS 相同(秒)。
/// </summary>
public class MarchData
{
	// 客户端播放攻击动画的时长
	private const double AttackAnimTime = 3d;
	// 其他玩家的行军到达后保留的时间
	private const double OtherPlayerKeepTime = 2d;

	public long id;
	public MarchType type;
	public MarchState state;
	public bool isMy;
	public bool isFormation;
	public int startX, startY, endX, endY;
	public Vector3 startPos, endPos;
	public Vector3 armyStartPos, armyEndPos;
	public double startTime, endTime, originalTime;
	public double blBeginTime, blEndTime;
	public float blFrontDistance, blCenterDistance, blBackDistance;
	public double otherPlayerAutoRemoveTime;
	public bool playClientAttackAnim;
	public double clientAttackAnimEndTime;
	public TroopPlayerDTO attacker;
	public TroopPlayerDTO defencer;
	public MarchBuildDTO marchBuild;
	public ImperialCityDTO marchImperialCity;
	public SmallImperialCityDTO marchSmallImperialCity;
	public long massMarchId;
	public int massType;
	public int speedUpNum;
	public MapGridType gatherMapType;
	public int gatherResType;

	public int TargetPosX { get { return endX; } }
	public int TargetPosY { get { return endY; } }

	/// <summary>
	/// Shared by every caller; AddToPool must only get an object no longer in use.
	/// </summary>
	private static Stack<MarchData> pool = new Stack<MarchData>();

	public static MarchData GetAtPool()
	{
		return pool.Count > 0 ? pool.Pop() : new MarchData();
	}

	public static void AddToPool(MarchData data)
	{
		data.Clear();
		pool.Push(data);
	}

	public bool IsChange(MarchInfoDTO data)
	{
		MarchDetailDTO d = data.detail;
		// State is always compared, other fields only when detail exists: same state with a null
		// detail gives false.
		return state != data.state || (d != null && (type != d.type || startTime != d.startTime || endTime != d.endTime
			|| startX != d.startPos.x || startY != d.startPos.y || endX != d.endPos.x || endY != d.endPos.y));
	}

	public void SetData(MarchInfoDTO data)
	{
		id = data.marchId;
		state = data.state;
		MarchDetailDTO d = data.detail;
		// A null detail updates only id and state; everything else keeps its earlier values.
		if (d == null)
		{
			return;
		}
		type = d.type;
		startX = d.startPos.x;
		startY = d.startPos.y;
		endX = d.endPos.x;
		endY = d.endPos.y;
		// Cells become world positions on the ground plane, with y forced to 0.
		HexUtils.GridToWorld(startX, startY, out startPos.x, out startPos.z);
		HexUtils.GridToWorld(endX, endY, out endPos.x, out endPos.z);
		startPos.y = endPos.y = 0f;
		armyStartPos = startPos;
		armyEndPos = endPos;
		attacker = d.attacker;
		defencer = d.defencer;
		marchBuild = d.build;
		marchImperialCity = d.imperialCity;
		marchSmallImperialCity = d.smallImperialCity;
		massMarchId = d.massMarchId;
		massType = d.massType;
		speedUpNum = d.speedUpNum;
		gatherMapType = d.gatherMapType;
		gatherResType = d.gatherResType;
		// isMy only when the attacker is the logged-in player; no attacker gives false.
		isMy = attacker != null && attacker.id == DatabaseManager.PlayerDatabase.Player.pid;
		SetTime(d.startTime, d.endTime);
	}

	public void SetTimer(MarchTimerDTO timer)
	{
		if (timer != null)
		{
			SetTime(timer.startTime, timer.endTime);
		}
	}

	private void SetTime(double start, double end)
	{
		startTime = start;
		endTime = end;
		// Duration is kept at least 1: start 100 and end 100 give 1, not 0.
		originalTime = end - start;
		if (originalTime <= 0d)
		{
			originalTime = 1d;
		}
		// 不走黑土地分段
		blBeginTime = blEndTime = 0d;
		blFrontDistance = blCenterDistance = blBackDistance = 0f;
		// Another player's march is kept 2 seconds past arrival: end 500 gives 502.
		otherPlayerAutoRemoveTime = end + OtherPlayerKeepTime;
	}

	/// <summary>进入战斗时在客户端播放一段攻击动画</summary>
	public void SetBattleStart()
	{
		playClientAttackAnim = true;
		clientAttackAnimEndTime = DatabaseManager.SysTimeMS + AttackAnimTime;
		// Both army ends sit on the target, so the army is drawn standing there.
		armyStartPos = armyEndPos = endPos;
	}

	/// <summary>攻击动画已播完</summary>
	public bool AttackEndHide()
	{
		// True only once SetBattleStart ran and more than 3 seconds have passed since.
		return playClientAttackAnim && clientAttackAnimEndTime < DatabaseManager.SysTimeMS;
	}

	private void Clear()
	{
		id = 0;
		state = 0;
		isMy = false;
		isFormation = false;
		playClientAttackAnim = false;
		clientAttackAnimEndTime = 0d;
		attacker = defencer = null;
		marchBuild = null;
		marchImperialCity = null;
		marchSmallImperialCity = null;
		massMarchId = 0;
		speedUpNum = 0;
	}
}
