/// <summary>Red-dot types as the server sends them.</summary>
public class ReddotData
{
	public enum eRedDotDef
	{
		Mail = 205,
	}
}
