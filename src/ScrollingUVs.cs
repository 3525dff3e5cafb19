using UnityEngine;

/// <summary>Scrolls the main texture of the renderer by uvAnimationRate per second (tank tracks).</summary>
public class ScrollingUVs : MonoBehaviour
{
	public Vector2 uvAnimationRate = Vector2.zero;
	private Vector2 uvOffset = Vector2.zero;
	private Renderer mRenderer;

	void Awake()
	{
		mRenderer = GetComponent<Renderer>();
	}

	void LateUpdate()
	{
		if (mRenderer == null || uvAnimationRate == Vector2.zero) return;
		uvOffset += uvAnimationRate * Time.deltaTime;
		if (mRenderer.sharedMaterial != null)
			mRenderer.sharedMaterial.mainTextureOffset = uvOffset;
	}
}
