/// <summary>
/// Display messages of UnitObjMgr, carrying plain arguments instead of the Msg objects of MsgCMD's
/// battle messages, so they have their own ids (57xx, clear of BattleMsgCMD's 50xx-56xx).
/// </summary>
public enum BattleEvent
{
	unitObjAdd = 5701,
	unitObjMove,
	unitObjDeath,
	unitObjChangeAnim,
	unitObjChangeHp,
	unitObjAnimSpeed,
	unitObjFastRotate,
	unitObjPlayPassiveSkillTrigger,
	unitObjAddBuffAnim,
	unitObjRemoveBuffAnim,
	unitObjPlayHitEffect,
	unitObjPlayDamageNum,
	unitObjCameraWatchPlayerHero,
	battleObjOver,
	territoryBuffAnim,
}
