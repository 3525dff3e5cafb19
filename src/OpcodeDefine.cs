/// <summary>
/// Request packet ids whose first round trip WaitManager reports as an enter-game delay: account
/// login, player login, heartbeat, timer task speed-up, march start and building build.
/// </summary>
public class OpcodeDefine
{
	public const int CSGetRoleList = 100;
	public const int CSSelectRole = 101;
	public const int CSKeepLive = 103;
	public const int CSTaskOperate = 301;
	public const int CSRoleMove = 601;
	public const int CSSectWork = 201;
}
