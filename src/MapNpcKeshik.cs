/*
 * Map monster that fires pooled arrows from an "arrowParent" child toward a randomly shifted point
 * near an "endTf" child. AddAtkEft starts each arrow and stores it, Update advances live arrows
 * and drops finished ones, and Clear returns them all. Awake must run first, since it caches both
 * children and creates the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapNpcKeshik : MonsterBase {
	private List<MapNpcArrow> arrowList;
	private UnityEngine.Transform arrowParent;
	private UnityEngine.Transform endTf;
	private Vector3 endPos;

	public MapNpcKeshik() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.25f;
		this.arrowParent = this.mTransform.Find("arrowParent");
		this.endTf = this.mTransform.Find("endTf");
		// This is the base target position; each shot offsets from this copy, so the random shifts
		// do not build up across shots.
		this.endPos = this.endTf.localPosition;
		this.arrowList = new List<MapNpcArrow>();
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_House");
	}

	private void Update() {
		if (!(this.mTransform != null)) {
			return;
		}
		int num = this.arrowList.Count;
		if (num > 0) {
			int i = 0;
			// i advances only when an arrow stays, and a removal shrinks num instead. With [A
			// finished, B], A is dropped, num becomes 1, and B is updated at index 0.
			while (i < num) {
				MapNpcArrow mapNpcArrow = this.arrowList[i];
				if (mapNpcArrow.isRemove) {
					mapNpcArrow.Clear();
					this.arrowList.Remove(mapNpcArrow);
					num--;
				} else {
					mapNpcArrow.Update();
					i++;
				}
			}
		}
	}

	public override void StopAction() {
		base.StopAction();
	}

	public override void SetAttack() {
		base.SetAttack();
	}

	public override void SetDie() {
		base.SetDie();
	}

	protected override void AddAtkEft() {
		UnityEngine.GameObject gameObject = PoolManager.Instance.GetAtPool("MapNpcArcher", "MapNpcArrow", this.arrowParent);
		GameUtils.ResetShader(gameObject);
		MapNpcArrow mapNpcArrow = new MapNpcArrow(gameObject);
		// x shifts by up to 0.5 either way and z grows by 0 to 1 from the base point.
		this.endTf.localPosition = new UnityEngine.Vector3(this.endPos.x + UnityEngine.Random.Range(-0.5f, 0.5f), this.endPos.y, this.endPos.z + UnityEngine.Random.Range(0f, 1f));
		mapNpcArrow.Start(this.arrowParent.position, this.endTf.position);
		this.arrowList.Add(mapNpcArrow);
	}

	public override void Clear() {
		int num = this.arrowList.Count;
		int i = 0;
		while (i < num) {
			this.arrowList[i].Clear();
			i++;
		}
		this.arrowList.Clear();
		base.Clear();
	}

	public override void Dispose() {
		this.arrowList = null;
		base.Dispose();
	}
}
