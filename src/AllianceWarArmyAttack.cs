/*
 * Plays the attack animation of one march result from the attacker's grid to the defender's grid.
 * When the animation ends, the attack removes itself from its manager. The base class gets the
 * manager's AddToPool as its release callback.
 */
using UnityEngine;

/// <summary>联盟战中部队的攻击动画</summary>
public class AllianceWarArmyAttack : MapArmyAttack
{
	private AllianceWarArmyMgr mgr;

	public AllianceWarArmyAttack(GameObject obj, AllianceWarArmyMgr mgr) : base(obj, mgr.AddToPool)
	{
		this.mgr = mgr;
	}

	public void SetData(slg.protocol.MarchResultPush data)
	{
		if (data.attacker == null || data.defencer == null)
		{
			// Without both sides there is nothing to play, so the attack ends at once.
			OnEnd();
			return;
		}
		Play(data.attacker.x, data.attacker.y, data.defencer.x, data.defencer.y);
	}

	protected override void OnEnd()
	{
		AllianceWarArmyMgr armyMgr = mgr;
		// mgr is cleared before the call, so a second OnEnd does not remove the attack again.
		mgr = null;
		if (armyMgr != null)
		{
			armyMgr.RemoveArmyAttack(this);
		}
	}
}
