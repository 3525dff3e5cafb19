/// <summary>
/// 匹配状态
/// </summary>
enum MatchState
{
    /// <summary>
    /// 有符号
    /// </summary>
    HasSymbol = 1,
    /// <summary>
    /// 有匹配
    /// </summary>
    HasMatch,
    /// <summary>
    /// 有符号有匹配
    /// </summary>
    HasSymbolAndMatch,
}
