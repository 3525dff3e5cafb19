/// <summary>Ids of in-game waits that WaitManager shows the wait view for.</summary>
public static class GameWaitType
{
	public const int BattleRecord = 1;
}
