/*
 * Looks up the Model/AttackEftPos anchor in Init. When the attack frame callback sees subState 1,
 * it spawns a hit effect there.
 */
using UnityEngine;

public class Army600EffectMgr : UnitEffectMgrBase
{
	private Transform AttackPos;
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		AttackPos = unitTf.Find("Model/AttackEftPos");
	}
	protected override void AttackFrameCallback()
	{
		if (subState == 1)
		{
			ParticleManager.Instance.Add("Eft_cike_jizhongren", "Eft_cike_jizhongren", 0f, AttackPos, true, false);
		}
	}

}
