/// <summary>
/// Three connection outcomes numbered 1 to 3; the default value 0 matches none of them.
/// </summary>
public enum ConnectState
{
    Connected = 1,
    ConnectTimeOut = 2,
    ConnectError = 3,
}
