/// <summary>
/// Config_language
/// </summary>
public class LanguageConfig
{
    /// <summary>
    /// This is not an IConfig, so ConfigManager cannot load it. Instances are filled elsewhere.
    /// </summary>
    public string id;
    public string value;
}
