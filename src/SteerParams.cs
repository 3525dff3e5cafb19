/// <summary>
/// Default steering tuning; every instance starts from these values.
/// </summary>
public class SteerParams
{
	public int goalWeight = 25;
	public int borderWeight = 500;
	public int avoidWeight = 65;
	public int timeToAgentMs = 350;
	public int inertanceWeight = 25;
	public int noAvoidFactor = 350;
	public int maxForce = 100;
}
