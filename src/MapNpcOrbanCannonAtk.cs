/// <summary>
/// Component on the cannon model whose effect and cleanup hooks are empty.
/// </summary>
public class MapNpcOrbanCannonAtk : UnityEngine.MonoBehaviour {
	public MapNpcOrbanCannonAtk() {
	}

	private void AddAtkEft() {
	}

	public void Clear() {
	}
}
