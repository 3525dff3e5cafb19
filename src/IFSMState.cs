using UnityEngine;
/// <summary>
/// 状态接口 
/// </summary>
public interface IFSMState
{
	/// <summary>
	/// Called once when the state is entered; data is the untyped argument given with the switch.
	/// </summary>
	void Enter(object data);

	/// <summary>
	/// Called every tick while active; delta is the elapsed time since the last call.
	/// </summary>
	void Execute(float delta);
	
	/// <summary>
	/// Called before the next state's Enter.
	/// </summary>
	void Exit();
}
