

/// <summary>
/// FSM state that stores the unit on Enter, does nothing each frame and clears the unit on Exit.
/// </summary>
public class UnitStrikeToFlyStateBase : IFSMState
{
	UnitBase unit;
    public virtual void Enter(object data)
	{
		unit = data as UnitBase;
    }
    public virtual void Execute(float delta)
    {

    }
    public virtual void Exit()
    {
        unit = null;
	}
}
