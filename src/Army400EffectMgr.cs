/*
 * Finds four child anchors and a weapon attack point during Init. It attaches a trail effect to
 * the two trail anchors and a smoke effect to the two smoke anchors. On the attack frame callback,
 * it spawns a collision effect at the attack point.
 */
using UnityEngine;

public class Army400EffectMgr : UnitEffectMgrBase
{
	private Transform trailTfLeft;
	private Transform trailTfRight;
	private Transform leftYanPrrent;
	private Transform rightYanPrrent;
	private Transform AttackPos;
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		trailTfLeft = unitTf.Find("LeftTuoWeiParent");
		trailTfRight = unitTf.Find("RightTuoWeiParent");
		leftYanPrrent = unitTf.Find("LeftYanParent");
		rightYanPrrent = unitTf.Find("RightYanParent");
		AttackPos = unitTf.Find("Model/Dummy001/Battle_batteringRam_weapon/AttackEftPos");
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfLeft);
		AddContinueEft("Eft_zhuangche_lunyinTrail", trailTfRight);
		AddContinueEft("Eft_zhuangche_yidongyan", leftYanPrrent);
		AddContinueEft("Eft_zhuangche_yidongyan", rightYanPrrent);
	}
	protected override void AttackFrameCallback()
	{
		// The collision effect is spawned only when subState is 0; other sub-states add nothing.
		if (subState == 0)
		{
			ParticleManager.Instance.Add("Eft_zhuangche_pengzhuang", "Eft_zhuangche_pengzhuang", 0f, AttackPos, true, false);
		}
	}

}
