/*
 * Runs a finite state machine whose states are IFSMState instances created by reflection and
 * registered under int ids. Setting State exits the current state and enters the new one, passing
 * it the data object given to the constructor. OnUpdate then forwards each frame's delta to that
 * state's Execute.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FSM
{
    private Dictionary<int, IFSMState> stateDic;
    private object data;
    private IFSMState nowState;
    private int stateId;
    private int prevStateId;

    public FSM( object data )
    {
        this.data = data;
        stateDic = new Dictionary<int, IFSMState>();
    }

    /// <summary>
    /// FSM主循环方法
    /// </summary>
    /// <param name="delta"></param>
    public void OnUpdate( float delta )
    {
        if ( nowState != null )
            nowState.Execute( delta );
    }

    /// <summary>
    /// 添加Instance
    /// </summary>
    /// <param name="stateId"></param>
    /// <param name="type"></param>
    public void Add( int stateId, Type type )
    {
        if ( stateDic.ContainsKey( stateId ) )      //移除之前同名的
            stateDic.Remove( stateId );
        // type must have a parameterless constructor and implement IFSMState, or the creation or
        // the cast throws. Replacing an id does not touch nowState, so an active state keeps
        // running its old instance.
        stateDic.Add( stateId, (IFSMState)Activator.CreateInstance( type ) );
    }

    /// <summary>
    /// 删除Instance
    /// </summary>
    /// <param name="stateId"></param>
    public void Remove( int stateId )
    {
        stateDic.Remove( stateId );
    }

    /// <summary>
    /// 状态
    /// </summary>
    public int State
    {
        get
        {
            return stateId;
        }
        set
        {
            // stateId starts at 0, so assigning 0 before any other state never calls Enter.
            // Assigning an unregistered id still records it but leaves no active state, and
            // OnUpdate then does nothing.
            if ( stateId != value )
            {
                prevStateId = stateId;
                stateId = value;
                if ( nowState != null )
                {
                    nowState.Exit();
                    nowState = null;
                }
                if ( stateDic.TryGetValue( stateId, out nowState ) )
                {
                    nowState.Enter( data );
                }
            }
        }
    }

    /// <summary>
    /// 上一个状态
    /// </summary>
    public int PrevState
    {
        get
        {
            return prevStateId;
        }
    }


    /// <summary>
    /// 获取上一个状态
    /// </summary>
    /// <returns></returns>
    public IFSMState GetPrevState()
    {
        IFSMState prevState;
        stateDic.TryGetValue( prevStateId, out prevState );
        return prevState;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void Dispose()
    {
        // Exit is not called here. Once the dictionary is null, Add, Remove, GetPrevState and
        // changing State all throw.
        nowState = null;
        stateDic.Clear();
        stateDic = null;
    }

}
