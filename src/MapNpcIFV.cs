/// <summary>
/// Map monster at 0.15 scale whose child model "Map_Npc_IFV" supplies the Animator and hosts a
/// MapNpcIFVAtk component. SetData hands that component the grid transform and the "EftPos" child
/// so it can place attack particles. Clear empties those references before the base cleanup.
/// </summary>
public class MapNpcIFV : MonsterBase {
	private MapNpcIFVAtk ifvAtk;

	public MapNpcIFV() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.15f;
		UnityEngine.Transform transform = this.mTransform.Find("Map_Npc_IFV");
		this.animator = transform.GetComponent<UnityEngine.Animator>();
		this.ifvAtk = transform.GetComponent<MapNpcIFVAtk>();
		if (this.ifvAtk == null) {
			this.ifvAtk = transform.gameObject.AddComponent<MapNpcIFVAtk>();
		}
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_IFV");
	}

	public override void SetData(MapMonsterData data, UnityEngine.Transform gridTf, UnityEngine.Vector3 worldPos) {
		base.SetData(data, gridTf, worldPos);
		// EftPos is looked up on the root transform, not on the model child.
		this.ifvAtk.SetData(gridTf, this.mTransform.Find("EftPos"));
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

	public override void Clear() {
		this.ifvAtk.Clear();
		base.Clear();
	}

	public override void Dispose() {
		base.Dispose();
	}
}
