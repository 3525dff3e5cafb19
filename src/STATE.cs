/// <summary>Unit state machine ids used by the battle service.</summary>
public static class STATE
{
	public const int Idle = UnitState.Idle;
}
