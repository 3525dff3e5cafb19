using UnityEngine;

[Config("id")]
public class SoundConfig : IConfig
{
    public int id { get; private set; }

    ///<summary>
    ///音频名称
    ///</summary>
    public string name;

    /// <summary>
    /// 音频真实长度(毫秒)
    /// </summary>
    public int len;

    ///<summary>
    ///是否重复播放
    ///</summary>
    public bool loop;

    ///<summary>
    ///音量  乘0.01    方便策划配置 先乘100
    ///</summary>
    public float volume;

    ///<summary>
    ///优先级
    ///</summary>
    public int priority;

    ///<summary>
    ///循环次数限制
    ///</summary>
    public int limit;

    public void Init(string[] datas)
    {
        int index = 0;
        id = int.Parse(datas[index++]);
        name = datas[index++];
        len = int.Parse(datas[index++]);
        // Only a cell of exactly 1 enables looping. Any other number means no loop.
        loop = int.Parse(datas[index++]) == 1;
        // The sheet holds volume times 100: 80 becomes 0.8.
        volume = float.Parse(datas[index++], System.Globalization.CultureInfo.InvariantCulture) * 0.01f;
        priority = int.Parse(datas[index++]);
        limit = int.Parse(datas[index++]);
    }
}
