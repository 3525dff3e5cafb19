/// <summary>Holds the platform object. No SDK ships with this build, so it has none.</summary>
public static class PlatformManager
{
	public static readonly PlatformCommon platfrom = new PlatformCommon();
}
