/*
 * Owns the presentation managers of one battle. Init creates the scene-effect, unit-group and
 * bullet managers and gives the group manager to the bullet manager; OnUpdate ticks groups, then
 * bullets. Every call checks for null, so calls before Init or after Dispose do nothing. Dispose
 * releases the managers in reverse order of creation.
 */
using UnityEngine;

/// <summary>
/// 战斗表现端：把战斗逻辑(或录像)发出的消息显示出来，持有单位、子弹和场景特效的管理器。
/// </summary>
public class BattleClient
{
	private BattleGroupMgr battleGroupMgr;
	private BulletObjMgr bulletObjMgr;
	private SceneEffectMgr sceneEffectMgr;

	public BattleClient()
	{
	}

	public void Init(Transform armyContainer, Transform effectContainer, Transform bulletContainer)
	{
		sceneEffectMgr = new SceneEffectMgr();
		sceneEffectMgr.Init(effectContainer);
		battleGroupMgr = new BattleGroupMgr(armyContainer);
		battleGroupMgr.Init();
		// Created after the group manager because it takes it as an argument.
		bulletObjMgr = new BulletObjMgr(bulletContainer, battleGroupMgr);
		bulletObjMgr.Init();
	}

	public void BattleStart()
	{
		if (battleGroupMgr != null) battleGroupMgr.BattleStart();
	}

	public void OnUpdate(float delta)
	{
		if (battleGroupMgr != null) battleGroupMgr.OnUpdate(delta);
		if (bulletObjMgr != null) bulletObjMgr.OnUpdate(delta);
	}

	public void Dispose()
	{
		// Bullets go first, while the group manager they were given still exists.
		if (bulletObjMgr != null) { bulletObjMgr.Dispose(); bulletObjMgr = null; }
		if (battleGroupMgr != null) { battleGroupMgr.Dispose(); battleGroupMgr = null; }
		if (sceneEffectMgr != null) { sceneEffectMgr.Dispose(); sceneEffectMgr = null; }
	}
}
