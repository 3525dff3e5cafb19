/*
 * Shows a web page in an embedded UniWebView component added to a child object. Show takes the URL
 * from its first argument, or keeps the last one. It recreates the component if Hide destroyed it.
 * Hide clears the cache and destroys the component, and Dispose does the same when one exists. The
 * back button steps through page history before leaving the view.
 */
using UnityEngine;
using slg.protocol;

[UIAttribute(Layer = UILayer.Pupop, IsFull = true)]
public class WebView : View
{
    private UniWebView webView;
    private GameObject webObj;
    private string curUrl;

    private GameObject go;
    private GameObject back;

    protected override void Start()
    {
        webObj = GetChildGO("Top/UniWebView");
        webView = CreateWebView(webObj);

        UIEventListener.Get(GetChildGO("Top/BackBtn")).onClick = OnClickBack;
        go = GetChildGO("Top/Go");
        back = GetChildGO("Top/Back");

        UIEventListener.Get(go).onClick = OnClickGoFaward;
        UIEventListener.Get(back).onClick = OnClickGoBack;
    }

    protected override void LanguageText()
    {
    }

    protected override void Adaptive()
    {
        // Top inset: the view's pixel offset plus 72 scaled by the UI camera size, converted from
        // Screen.height to UniWebView's height. With zero offset, orthographic size 1 and equal
        // heights, it is 72.
        int y = (int)((-Global.GetPixelOffestByName(viewName,layer).y + 72f / UIManager.UICamera.orthographicSize) * (1f * UniWebViewHelper.screenHeight / Screen.height));
        webView.insets = new UniWebViewEdgeInsets(y, 0, 0, 0);
    }

    protected override void Show(params object[] data)
    {
        if (data.Length > 0)
        {
            curUrl = data[0] as string;
        }

        // The component is null after Hide destroys it, so it is rebuilt here and the inset is
        // applied to the new one.
        if (webView == null)
        {
            webView = CreateWebView(webObj);
            Adaptive();
        }

        SetBtnState();
        webView.Load(curUrl);
        webView.Show(false, UniWebViewTransitionEdge.None, 0.4f);
    }

    protected override void Hide()
    {
        // The cache is cleaned before CloseWebView, which nulls the field.
        if (webView != null)
        {
            webView.CleanCache();
        }
        CloseWebView();
    }

    /// <summary>
    /// Coming back to this view reloads the current URL through Show.
    /// </summary>
    public override void Back()
    {
        Show(curUrl);
    }

    public override void Dispose()
    {
        if (webView != null)
        {
            webView.CleanCache();
            CloseWebView();
        }
    }

    void OnClickBack(GameObject go)
    {
        if (webView.CanGoBack())
        {
            webView.GoBack();
        }
        else
        {
            UIManager.Instance.Back();
        }
    }

    bool WebViewShouldClose(UniWebView webView)
    {
        // Closing the current component also leaves the view if it is showing. True is returned in
        // both cases, letting the close go ahead.
        if (webView == this.webView)
        {
            if (UIManager.Instance.IsShow("WebView"))
                UIManager.Instance.Back();
            webView = null;
            return true;
        }
        webView = null;
        return true;
    }

    void OnClickGoFaward(GameObject go)
    {
        UIManager.Instance.Back();
    }

    void OnClickGoBack(GameObject go)
    {
        if (webView == null)
        {
            return;
        }

        if (webView.CanGoBack())
        {
            webView.GoBack();
        }
    }

    void LoadBegain(UniWebView web, string url)
    {
        // Events from any component other than the current one are ignored.
        if (webView == web)
        {
            SetBtnState();
        }
    }

    void LoadComplate(UniWebView web, bool scuess, string error)
    {
        if (webView == web)
        {
            SetBtnState();
        }
    }

    void SetBtnState()
    {
        back.SetActive(false);
        if (webView != null && webView.CanGoBack())
        {
        }

        if (webView != null && webView.CanGoForward())
        {
        }
    }

    UniWebView CreateWebView(GameObject obj)
    {
        // Each call adds a new component and binds its events to this instance. CloseWebView
        // destroys the previous one first.
        UniWebView uniWebView = obj.AddComponent<UniWebView>();
        uniWebView.autoShowWhenLoadComplete = true;
        uniWebView.SetShowSpinnerWhenLoading(true);
        uniWebView.OnWebViewShouldClose += WebViewShouldClose;
        uniWebView.OnLoadBegin += LoadBegain;
        uniWebView.OnLoadComplete += LoadComplate;
        return uniWebView;
    }

    void CloseWebView()
    {
        if(webView != null)
        {
            // Destroy removes only the component, leaving webObj free to receive a new one.
            GameObject.Destroy(webView);
        }
        webView = null;
    }
}
