/// <summary>Packages that PoolManager.GetAtPool loads pooled prefabs from.</summary>
public static class PoolType
{
	public const string View = "View";
}
