/*
 * A hero's attack state with no behaviour of its own: Enter, Execute and Exit each just call the
 * shared attack-state base.
 */
using UnityEngine;

public class HeroAttackState : UnitAttackStateBase
{
    #region API
    public HeroAttackState(): base()
    {
    }

    public override void Enter(object data)
    {
        base.Enter(data);
    }

    public override void Execute(float delta)
    {
        base.Execute(delta);
    }
    
    public override void Exit()
    {
        base.Exit();
    }
    #endregion
}
