/*
 * Declares a class whose only member is an empty constructor; it holds no state.
 */
using FixedMath;

public class StatisticsOperateLogic
{
    public StatisticsOperateLogic()
    {
    }
}
