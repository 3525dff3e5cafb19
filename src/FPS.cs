/*
 * Keeps a smoothed frame rate and draws it each frame, plus the current guide id while a guide
 * runs.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	private Rect labelRect1 = new Rect(6f, 0f, 200f, 100f);
	private Rect labelRect2 = new Rect(6f, 20f, 400f, 200f);

	// fps没有意义，但是如果有低帧的时候跳动（电脑上打开性能查看工具有显示）
	private float fps = 60;

	// Update is called once per frame
	void LateUpdate () {
		// At 60 fps, factor is about 0.032, so each frame moves about 3% toward the instant rate.
		// Unscaled time ignores time scale.
		float factor = Time.unscaledDeltaTime / (0.5f + Time.unscaledDeltaTime);
		fps = Mathf.Lerp (fps, 1/Time.unscaledDeltaTime, factor);
	}

	void OnGUI () {
		GUI.Label (labelRect1, Mathf.RoundToInt (fps) +  "fps");
        if (GuideManager.Instance.IsGuide) {
            GUI.Label(labelRect2, "GuideId:" + GuideManager.Instance.Id);
        }
	}
}
