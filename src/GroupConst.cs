/// <summary>Names of resource groups in the group list that LoadManager reads.</summary>
public static class GroupConst
{
	public const string BattleGroup = "Battle";
}
