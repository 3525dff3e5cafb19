/// <summary>
/// Integer ids for unit FSM states and actions, used as keys when states are registered and when
/// actions change. The values run from 1 to 12.
/// </summary>
public class UnitState
{
    public const int Idle = 1;
    public const int Move = 2;
    public const int Attack = 3;
    public const int AtkAdjust = 4;
    public const int Dizziness = 5;
    public const int StrikeToFly = 6;
	public const int Death = 7;
	public const int Win= 8;
	public const int Silence = 9;
	public const int Leap = 10;
	public const int GroupAttackMove = 11;
	public const int GroupAttackStand = 12;

}
