/// <summary>
/// Attack phases numbered 0 to 2, with Front as the default value.
/// </summary>
public enum eAttackState : int
{
    Front = 0,
    MultAttackWait,
    Back,
}
