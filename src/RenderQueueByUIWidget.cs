/*
 * Sets the render queue of every renderer under this object, inactive ones included, relative to
 * the followed widget: nearest parent UIPanel's starting queue, plus widget depth, plus the
 * offset.
 */
using UnityEngine;

/// <summary>Keeps the renderers of an effect drawn just above or below an NGUI widget.</summary>
public class RenderQueueByUIWidget : MonoBehaviour
{
	public UIWidget followingWidget;
	public int relativeRenderQueue = 1;

	public void SetRenderQueue()
	{
		if (followingWidget == null) return;
		UIPanel panel = null;
		for (Transform tf = followingWidget.transform; tf != null && panel == null; tf = tf.parent)
			panel = tf.GetComponent<UIPanel>();
		// Example: startingRenderQueue 3000, depth 5, offset 1 gives 3006; with no panel found the
		// base is 3000.
		int queue = (panel != null ? panel.startingRenderQueue : 3000) + followingWidget.depth + relativeRenderQueue;
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			Material[] mats = renderers[i].sharedMaterials;
			for (int j = 0; j < mats.Length; j++)
			{
				if (mats[j] != null) mats[j].renderQueue = queue;
			}
		}
	}
}
