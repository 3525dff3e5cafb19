/*
 * Dispatches int-keyed commands to registered IMessage listeners, mostly through the shared
 * Instance. Every listener added for a command receives each Send of it through RecvMsg, in
 * registration order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 消息系统
/// </summary>
public class Message
{
    public static readonly Message Instance = new Message();

    protected Dictionary<int, List<IMessage>> msgDic;

    public Message()
	{
        msgDic = new Dictionary<int, List<IMessage>>();
	}

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    public void Send( int cmd, params object[] data )
    {
        ExecMsg( cmd, data );
    }

    /// <summary>
    /// 监听消息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="msg"></param>
    public void Add( int cmd, IMessage msg )
    {
        List<IMessage> msgs;
        if(!msgDic.TryGetValue(cmd, out msgs))
        {
            msgs = new List<IMessage>();
            msgDic.Add( cmd, msgs );
        }
        // The Contains check keeps one entry per listener per command, so a repeated Add does not
        // cause two calls.
        if ( !msgs.Contains( msg ) )
        {
            msgs.Add( msg );
        }
    }

    /// <summary>
    /// 删除消息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="msg"></param>
    public void Remove( int cmd, IMessage msg )
    {
        List<IMessage> msgs;
        if ( msgDic.TryGetValue( cmd, out msgs ) )
        {
            // The slot is nulled instead of removed, so a Remove made from inside RecvMsg does not
            // shift indexes under a running dispatch loop. ExecMsg deletes null slots later.
            int index = msgs.IndexOf( msg );
            if ( index > -1 )
                msgs[index] = null;
        }
    }

    /// <summary>
    /// 清空消息
    /// </summary>
    public void Clear()
    {
        msgDic.Clear();
    }

    /// <summary>
    /// 出发消息
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    private void ExecMsg(int cmd, params object[] data)
    {
        List<IMessage> msgs;
        if(msgDic.TryGetValue(cmd, out msgs))
        {
            // count is taken before the loop, so listeners added during dispatch wait for the next
            // Send. Example: [A, null, B] calls A, removes the null, then calls B, leaving count
            // 2. If every slot was null, the command's entry is dropped.
            int count = msgs.Count;
            int i = 0;
            while ( i < count )
            {
                if ( msgs[i] != null )
                {
                    msgs[i].RecvMsg( cmd, data );
                    i++;
                }
                else
                {
                    msgs.RemoveAt( i );
                    count--;
                }
            }
            if(count<=0)
            {
                msgDic.Remove( cmd );
            }
        }
    }
}
