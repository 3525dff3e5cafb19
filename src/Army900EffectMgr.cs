/*
 * Finds four Battle_mortar child transforms under Model and attaches the same continuous trail
 * effect to each. It also looks up an AttackEffectPos1 anchor. The attack frame callback override
 * has an empty body, so the attack frame triggers no effect here.
 */
using UnityEngine;

public class Army900EffectMgr : UnitEffectMgrBase
{
	private Transform trailTfLeft;
	private Transform trailTfRight;
	/// <summary>
	/// Despite their names, these two fields hold the third and fourth mortar transforms, not smoke
	/// anchors.
	/// </summary>
	private Transform leftYanPrrent;
	private Transform rightYanPrrent;
	private Transform AttackEffectPos1;
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		trailTfLeft = unitTf.Find("Model/Battle_mortar");
		trailTfRight = unitTf.Find("Model/Battle_mortar 1");
		leftYanPrrent = unitTf.Find("Model/Battle_mortar 2");
		rightYanPrrent = unitTf.Find("Model/Battle_mortar 3");
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
		AddContinueEft("Eft_zhuangche_lunyinTrail", leftYanPrrent);
		AddContinueEft("Eft_zhuangche_lunyinTrail", rightYanPrrent);
		AttackEffectPos1 = unitTf.Find("Model/AttackEffectPos1");
	}
	protected override void AttackFrameCallback()
	{
	}
}
