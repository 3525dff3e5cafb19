/// <summary>
/// Map monster that sets itself to 0.3 scale and takes its Animator from the child model
/// "Map_Npc_GatlingGun". It also makes sure that model carries a MapNpcGatlingGunAtk component.
/// Every other override defers to MonsterBase, and its own attack adds no effect.
/// </summary>
public class MapNpcGatlingGun : MonsterBase {
	private MapNpcGatlingGunAtk gatlingGunAtk;

	public MapNpcGatlingGun() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.3f;
		UnityEngine.Transform transform = this.mTransform.Find("Map_Npc_GatlingGun");
		this.animator = transform.GetComponent<UnityEngine.Animator>();
		this.gatlingGunAtk = transform.GetComponent<MapNpcGatlingGunAtk>();
		// The component is added only when the model lacks one, so an existing one is reused
		// instead of duplicated.
		if (this.gatlingGunAtk == null) {
			this.gatlingGunAtk = transform.gameObject.AddComponent<MapNpcGatlingGunAtk>();
		}
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_GatlingGun");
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
	}

	public override void Clear() {
		base.Clear();
	}

	public override void Dispose() {
		base.Dispose();
	}
}
