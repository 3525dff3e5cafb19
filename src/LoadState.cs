/// <summary>
/// Load outcome stored as a byte; Success is 0, so it is the default.
/// </summary>
public enum LoadState : byte
{
	Success = 0,
	Fail = 1,
	Progress = 2,
}
