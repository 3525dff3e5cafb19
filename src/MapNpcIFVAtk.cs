/// <summary>
/// Stores the grid and effect-point transforms given by SetData; AddAtkEft spawns the IFV attack
/// particle under the grid.
/// </summary>
public class MapNpcIFVAtk : UnityEngine.MonoBehaviour {
	private UnityEngine.Transform eftPos;

	private UnityEngine.Transform gridTf;

	public MapNpcIFVAtk() {
	}

	public void SetData(UnityEngine.Transform gridTf, UnityEngine.Transform eftPos) {
		this.eftPos = eftPos;
		this.gridTf = gridTf;
	}

	private void AddAtkEft() {
		ParticleEntity particleEntity = ParticleManager.Instance.Add("Eft_IFV_Atk", "Eft_IFV_Atk", 0f, this.gridTf, true, false);
		// The effect point's local offset is scaled by 0.15, the same factor MapNpcIFV applies to
		// its own root.
		particleEntity.SetPosition(this.eftPos.transform.localPosition * 0.15f);
	}

	public void Clear() {
		this.eftPos = null;
		this.gridTf = null;
	}
}
