/*
 * Starts loading one package and listens for the LoadComplete message. When a message names its
 * package, it calls the callback with that package and its stored id. It keeps listening until
 * Dispose removes it, so the owner must call Dispose.
 */
using UnityEngine;
using System;

public class TextureLoader : IMessage
{
    private string package;

    public string id;

    /// <summary>
    /// 资源加载完成之后的回调
    /// </summary>
    private Action<string, string> callback;

    public TextureLoader()
    {

    }

    public void SetInfo(string package,string id,Action<string,string> callback)
    {
        this.package = package;
        this.id = id;
        this.callback = callback;
        LoadManager.Instance.Load(package, null,string.Empty);

        //添加监听使接收资源加载完毕通知
        Message.Instance.Add(MsgCMD.LoadComplete,this);
    }

    /// <summary>
    /// 资源加载完毕通知
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    public void RecvMsg(int cmd, params object[] data)
    {
        // data[0] is the name of the loaded package; messages for other packages are ignored.
        string package = data[0].ToString();

        //加载完成
        if(package == this.package && this.callback != null)
        {
            this.callback(this.package,this.id);
        }
    }

    public void Dispose()
    {
        Message.Instance.Remove(MsgCMD.LoadComplete,this);
    }
}
