/// <summary>
/// Map monster that sets its root to 0.25 scale on Awake and uses the house shadow sprite. Other
/// overrides defer to MonsterBase, and its attack adds no effect.
/// </summary>
public class MapNpcReiter : MonsterBase {
	public MapNpcReiter() {
	}

	protected override void Awake() {
		base.Awake();
		this.mTransform.localScale = UnityEngine.Vector3.one * 0.25f;
	}

	public override void SetShadow() {
		this.shadow.sprite = ResourceManager.Instance.GetSprite("MonsterShadow", "Tex_Shadow_House");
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
