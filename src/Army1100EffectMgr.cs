/*
 * During Init, finds two child transforms by name and attaches the same continuous trail effect to
 * each of them.
 */
using UnityEngine;

public class Army1100EffectMgr : UnitEffectMgrBase
{
	private Transform trailTfLeft;
	private Transform trailTfRight;
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		trailTfLeft = unitTf.Find("LeftLuntai");
		trailTfRight = unitTf.Find("RighttLuntai");
		// The log prints the found transform, or null when no child has that name.
		Debug.Log("轮胎："+trailTfLeft);
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
	}
}
