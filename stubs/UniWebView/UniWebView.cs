// Stand-in for the UniWebView plugin (a native web view on the device): no page is shown; Load records the URL
// and reports the load as begun and complete at once.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
	public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadBeginDelegate OnLoadBegin;
	public event LoadCompleteDelegate OnLoadComplete;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public bool autoShowWhenLoadComplete;
	public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);
	public string url;

	public void Load(string url)
	{
		this.url = url;
		if (OnLoadBegin != null) OnLoadBegin(this, url);
		if (OnLoadComplete != null) OnLoadComplete(this, true, null);
	}

	public void Show(bool fade = false, System.Enum direction = null, float duration = 0.4f)
	{
	}

	public void SetShowSpinnerWhenLoading(bool show)
	{
	}

	public bool CanGoBack()
	{
		return false;
	}

	public bool CanGoForward()
	{
		return false;
	}

	public void GoBack()
	{
	}

	public void CleanCache()
	{
	}
}

public class UniWebViewEdgeInsets
{
	public int top, left, bottom, right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}
}

public static class UniWebViewHelper
{
	public static int screenHeight { get { return Screen.height; } }
}
