namespace Dragon
{
    /// <summary>
    /// Kind of a war report entry; no value is named by the client yet.
    /// </summary>
    public enum WarInfoType
    {
    }

    /// <summary>
    /// Kind of a trade record of the logistics centre; no value is named by the client yet.
    /// </summary>
    public enum TradeEventType
    {
    }
}
