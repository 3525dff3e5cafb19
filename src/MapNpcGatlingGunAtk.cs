/// <summary>
/// Component for the gatling model whose effect and cleanup hooks do nothing.
/// </summary>
public class MapNpcGatlingGunAtk : UnityEngine.MonoBehaviour {
	public MapNpcGatlingGunAtk() {
	}

	private void AddAtkEft() {
	}

	public void Clear() {
	}
}
