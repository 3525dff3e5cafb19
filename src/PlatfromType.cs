/// <summary>
/// Platform kinds where None is 0 and so is the default value.
/// </summary>
public enum PlatfromType
{
    None = 0,
    Common = 1,
    Zenrazo = 2,
}
