/// <summary>
/// Target kinds numbered 0 to 2; Both, value 0, is the default.
/// </summary>
public enum TargetType : int
{
    Both,
    Land,
    Air,
}
