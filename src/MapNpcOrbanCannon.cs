/// <summary>
/// Map monster at 0.2 scale that takes its Animator from the child model "Map_Npc_Orban_Cannon" and
/// ensures a MapNpcOrbanCannonAtk sits on it. Clear clears that component first. Dispose runs Clear
/// itself before base disposal, so cleanup also happens when Dispose is called without a prior
/// Clear.
/// </summary>
public class MapNpcOrbanCannon : MonsterBase {
	private MapNpcOrbanCannonAtk cannonAtk;

	public MapNpcOrbanCannon() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.2f;
		UnityEngine.Transform transform = this.mTransform.Find("Map_Npc_Orban_Cannon");
		this.animator = transform.GetComponent<UnityEngine.Animator>();
		this.cannonAtk = transform.GetComponent<MapNpcOrbanCannonAtk>();
		if (this.cannonAtk == null) {
			this.cannonAtk = transform.gameObject.AddComponent<MapNpcOrbanCannonAtk>();
		}
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_Common");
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
		this.cannonAtk.Clear();
		base.Clear();
	}

	public override void Dispose() {
		this.Clear();
		base.Dispose();
	}
}
