/*
 * Adds idle and death visuals on top of the base effect manager. While unitAction is not 7, the
 * Model child bobs up and down. Once unitAction is 7, a countdown drives a material value.
 */
using UnityEngine;

public class Army1300EffectMgr : UnitEffectMgrBase
{
	/// <summary>
	/// Radians added each FixedUpdate, so one full bob takes about 2π / 0.1 ≈ 63 fixed steps.
	/// </summary>
	float perRadian = 0.1f;
	float radian;
	float radius = 0.1f;
	/// <summary>
	/// The Model's starting local position, captured in Init, which every bob offset is added to.
	/// </summary>
	Vector3 oldPos;
	Vector3 oldPos2;
	Transform ModelTf;
	Renderer[] renders;
	/// <summary>
	/// Starts at 2 in Init and is never reset, so the death countdown runs once per Init.
	/// </summary>
	float DeathTime;
	public override void Init(Transform unitTf)
	{
		base.Init(unitTf);
		throwWeaponGO = unitTf.Find("Model/Dummy001/Bone006/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone001/Battle_warballoon_weapon").gameObject;
		ModelTf = unitTf.Find("Model");
		oldPos = ModelTf.localPosition;
		renders = gameObject.GetComponentsInChildren<Renderer>();
		DeathTime = 2f;
	}

	void ShowWeapon()
	{
		ShowThrowWeapon();
	}

	/// <summary>
	/// When subState is -1, hides the throw weapon that Init located.
	/// </summary>
	protected override void AttackFrameCallback()
	{
		if (subState == -1)
		{
			HideThrowWeapon();
		}
	}

	void Update()
	{
		if (unitAction == 7)
		{
			DeathTime -= Time.deltaTime;
			// Nothing is written during the first second; after that, _TransVal gets the remaining
			// time, from 1 down to just above 0.
			if (DeathTime <= 1f && DeathTime > 0)
			{
				SetDeathDespose();
			}
		}
	}

	void FixedUpdate()
	{
		if (unitAction != 7)
			SetFlyHigh();
	}

	private void SetDeathDespose()
	{
		if (renders != null)
		{
			for (int i = 0; i < renders.Length; i++)
			{
				// Reading Renderer.material gives each renderer its own material instance, so the
				// value is set per renderer.
				renders[i].material.SetFloat("_TransVal", DeathTime);
			}
		}
	}

	void SetFlyHigh()
	{
		radian += perRadian;
		// Amplitude is 20 × 0.1 = 2 local units; for example, at radian π/2, dy = 2, and at 3π/2,
		// dy = -2.
		float dy = 20f * Mathf.Sin(radian) * radius;
		if (ModelTf != null)
		{
			ModelTf.localPosition = oldPos + new Vector3(0, dy, 0);
		}
	}
}
