/// <summary>
/// Maps a string parameter id to its raw string value, read from two columns.
/// </summary>
[Config("id")]
public class ParameterConfig : IConfig
{
    public string id { get; private set; }

    public string value;

    public void Init(string[] datas)
    {
        id = datas[0];
        value = datas[1];
    }
}
