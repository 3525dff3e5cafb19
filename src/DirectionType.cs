/// <summary>
/// Eight directions stored as bytes 1 to 8, running clockwise from U, so the next clockwise
/// direction is the value plus one, wrapping from 8 back to 1.
/// </summary>
public enum DirectionType : byte
{
    U = 1,
    RU = 2,
    R = 3,
    RD = 4,
    D = 5,
    LD = 6,
    L = 7,
    LU = 8,
}
