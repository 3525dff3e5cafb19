/*
 * Takes screenshots either straight to a file or into a Texture2D handed to a callback. The
 * texture path runs as a coroutine on this component, which is reached through the static Instance
 * that the latest Awake sets.
 */
using System.Collections;
using UnityEngine;

public class CaptureManager : MonoBehaviour
{
    public static CaptureManager Instance;

    public delegate void CaptureCallBack(Texture2D texture);

    void Awake()
    {
        Instance = this;
    }

    public void Capture(string path)
    {
        Application.CaptureScreenshot(path);
    }

    public void Capture(Camera camera, Rect rect, CaptureCallBack callBack, int depth = 0)
    {
        StartCoroutine(OnCapture(camera, rect, callBack, depth));
    }

    private IEnumerator OnCapture(Camera camera, Rect rect, CaptureCallBack callBack, int depth = 0)
    {
        // Waits until the frame has finished rendering, so reading the screen gets the complete
        // frame.
        yield return new WaitForEndOfFrame();
        RenderTexture rt = null;
        if (camera != null)
        {
            // The rect size is truncated to whole pixels, so 320.9 by 240.5 gives a 320 by 240
            // texture.
            rt = new RenderTexture((int)rect.width, (int)rect.height, depth);
            camera.targetTexture = rt;
            camera.Render();
            RenderTexture.active = rt;
        }
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        texture.ReadPixels(camera != null ? new Rect(0, 0, rect.width, rect.height) : rect, 0, 0);
        texture.Apply();
        if (camera != null)
        {
            camera.targetTexture = null;
            RenderTexture.active = null;
            if (rt != null)
            {
                DestroyImmediate(rt);
            }
        }
        if (callBack != null)
        {
            // The texture is not destroyed here; the callback receives it.
            callBack(texture);
        }
    }
}
