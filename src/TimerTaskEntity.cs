/// <summary>
/// Plain record of a timed task with its ids, timestamps and duration.
/// </summary>
public class TimerTaskEntity
{
    public long id;
    public int type;
    public int targetId;

    public int startTs;
    public int endTs;
    public int totalTime;
}
