namespace Dragon
{
    /// <summary>
    /// State of an alliance building as the client works it out from iIsHave, iBuildStatus,
    /// iIsRange and the hp window. Repering and Repairing are one state spelled two ways.
    /// </summary>
    public enum eAlliBuildState
    {
        None,
        Constructioning,
        Complete,
        Repering,
        Repairing = Repering,
        LevelUping,
        Destroying,
        Stationing,
    }

    /// <summary>
    /// Index into AllianceBuildingConfig.parameter.
    /// </summary>
    public enum eAlliBaseParamType
    {
        BurnSpeed,
    }
}
