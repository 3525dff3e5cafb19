/*
 * Stores the grid, effect point and rate callback given by MapNpcTigerTank. AddAtkEft spawns the
 * tank fire particle under the grid at the effect point scaled by 0.15. TrackScroll passes a rate
 * on to the callback.
 */
using System;
using UnityEngine;

public class MapNpcTigerTankAtk : UnityEngine.MonoBehaviour {
	private Transform eftPos;
	private Transform gridTf;
	private Action<float> action;

	public MapNpcTigerTankAtk() {
	}

	public void SetData(Transform gridTf, Transform eftPos, Action<float> action) {
		this.eftPos = eftPos;
		this.gridTf = gridTf;
		this.action = action;
	}

	private void AddAtkEft() {
		ParticleEntity particleEntity = ParticleManager.Instance.Add("Eft_TankFire", "Eft_TankFire", 0f, this.gridTf, true, false);
		particleEntity.SetPosition(this.eftPos.transform.localPosition * 0.15f);
	}

	private void TrackScroll(float rate) {
		if (this.action != null) {
			// With no callback set, the rate is simply dropped.
			this.action.Invoke(rate);
		}
	}

	public void Clear() {
		this.eftPos = null;
		this.gridTf = null;
	}
}
