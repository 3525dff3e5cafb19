/*
 * Sets ChangeTime to 0.4 after the base initialization runs.
 */
using UnityEngine;

public class Army300EffectMgr : UnitEffectMgrBase
{
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		ChangeTime = 0.4f;
	}
}
