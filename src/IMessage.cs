/// <summary>
/// Receives a numeric command with any number of object arguments, including none.
/// </summary>
public interface IMessage
{
	void RecvMsg(int cmd, params object[] data);
}
