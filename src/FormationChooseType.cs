/// <summary>
/// 阵型选择界面类型
/// </summary>
public enum FormationChooseType
{
    /// <summary>
    /// Implicit values from 0: Recall = 0, None = 1. The zero default is Recall, not None.
    /// </summary>
    Recall,             // 已解锁的阵型又没有选中时，原阵型，需要召回
    None,               // 小于10级，没有阵型
    CurChoosed,         // 已经选择的阵型
    OtherChoosed,       // 还没有开始选择
}
