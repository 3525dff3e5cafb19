/*
 * Tank map monster that scrolls a track texture and swaps in a separate wreck model on death.
 * SetData wires MapNpcTigerTankAtk with the grid, the "EftPos" child and TrackScroll as a
 * callback, and subscribes to DeleteMonsterDieModle. StopAction halts the tracks and SetWalk runs
 * them. SetDie hides the live model and shows the wreck, which the message or Clear later
 * destroys. Clear also undoes the subscription made in SetData.
 */
using UnityEngine;
public class MapNpcTigerTank : MonsterBase, IMessage {
	private MapNpcTigerTankAtk tigerTankAtk;
	private ScrollingUVs trackScroll;
	private UnityEngine.GameObject tigerTankDieGo;

	public MapNpcTigerTank() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.15f;
		UnityEngine.Transform transform = this.mTransform.Find("Map_Npc_Tiger_Tank");
		this.animator = transform.GetComponent<UnityEngine.Animator>();
		this.tigerTankAtk = transform.GetComponent<MapNpcTigerTankAtk>();
		if (this.tigerTankAtk == null) {
			this.tigerTankAtk = transform.gameObject.AddComponent<MapNpcTigerTankAtk>();
		}
		this.trackScroll = transform.Find("npc_tigertank_track").GetComponent<ScrollingUVs>();
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_TigerTank");
	}

	public override void SetData(MapMonsterData data, UnityEngine.Transform gridTf, UnityEngine.Vector3 worldPos) {
		base.SetData(data, gridTf, worldPos);
		// The method group becomes a callback, so the attack component can set the track speed
		// without holding the tank itself.
		this.tigerTankAtk.SetData(gridTf, this.mTransform.Find("EftPos"), new System.Action<float>(this.TrackScroll));
		Message.Instance.Add(MsgCMD.DeleteMonsterDieModle, this);
	}

	public override void StopAction() {
		base.StopAction();
		if (this.trackScroll != null) {
			this.trackScroll.uvAnimationRate = Vector2.zero;
		}
	}

	public override void SetWalk(bool isAttack) {
		base.SetWalk(isAttack);
		if (this.trackScroll != null) {
			this.trackScroll.uvAnimationRate = Vector2.up * 0.4f;
		}
	}

	private void TrackScroll(float rate) {
		if (this.trackScroll != null) {
			this.trackScroll.uvAnimationRate = Vector2.up * rate;
		}
	}

	public override void SetAttack() {
		base.SetAttack();
	}

	public override void SetDie() {
		base.SetDie();
		// The live model is hidden while the wreck stands in for it.
		this.mGameObject.SetActive(false);
		// Only one wreck is built per death. It is parented under the grid and scaled 0.15 to
		// match the live model.
		if (this.tigerTankDieGo == null) {
			this.tigerTankDieGo = ResourceManager.Instance.GetResourceGO("MapNpcTigerTank", "MapNpcTigerTankDie");
			GameUtils.ResetShader(this.tigerTankDieGo);
			GameUtils.Reset(this.tigerTankDieGo.transform, this.gridTf);
			this.tigerTankDieGo.transform.localScale = UnityEngine.Vector3.one * 0.15f;
			UnityEngine.Transform transform = this.tigerTankDieGo.transform.Find("Tex_Shadow");
			UnityEngine.SpriteRenderer component = transform.GetComponent<UnityEngine.SpriteRenderer>();
			component.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_TigerTank");
		}
	}

	public override void Clear() {
		this.tigerTankAtk.Clear();
		Message.Instance.Remove(MsgCMD.DeleteMonsterDieModle, this);
		if (this.tigerTankDieGo != null) {
			UnityEngine.Object.DestroyImmediate(this.tigerTankDieGo);
			this.tigerTankDieGo = null;
		}
		base.Clear();
	}

	public override void Dispose() {
		base.Dispose();
	}

	public void RecvMsg(int cmd, params object[] data) {
		// The live model is restored and the wreck dropped only when dead and past endTime, so a
		// message that arrives earlier is ignored.
		if (cmd == MsgCMD.DeleteMonsterDieModle && this.isDie && UnityEngine.Time.realtimeSinceStartup > this.endTime) {
			this.mGameObject.SetActive(true);
			UnityEngine.Object.DestroyImmediate(this.tigerTankDieGo);
			this.tigerTankDieGo = null;
		}
	}
}
