public enum InformationType
{
    /// <summary>
    /// Explicit channel ids; keep them matching whatever stores or sends these numbers.
    /// </summary>
    WorldInfo = 0,          // 世界频道
    AllianceInfo = 1,       // 联盟频道
    InvestigationInfo = 2,  // 调查结果
    SystemInfo = 3,         // 系统信息
    PrivateInfo = 4,        // 私聊频道
    HospitalInfo = 5,       // 医院的信息
}
