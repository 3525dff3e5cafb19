/// <summary>
/// Opens help-center pages in the WebView UI, building each URL from the current FAQ language code
/// and the platform account's user id; the second form opens a detail page filtered by the given
/// module type.
/// </summary>
public class FaqManager
{
    public static readonly FaqManager Instance = new FaqManager();

    private string CurrentLanguage
    {
        get
        {
            return LanguageManager.Instance.GetFaqLanguageCode();
        }
    }

    public void HelperCenter()
    {
        string url = string.Format("https://help.example/SDKFAQ/index.html?gameCode=YOUR_GAME_CODE&language={0}&userId={1}&source=sdk", CurrentLanguage, PlatformManager.platfrom.account.userid);
        UIManager.Instance.Show("WebView", url);
    }

    public void HelperCenter(string moduleType)
    {
        string url = string.Format("https://help.example/SDKFAQ/detail.html?gameCode=YOUR_GAME_CODE&language={0}&userId={1}&source=sdk&moduleType={2}", CurrentLanguage, PlatformManager.platfrom.account.userid, moduleType);
        UIManager.Instance.Show("WebView", url);
    }
}
