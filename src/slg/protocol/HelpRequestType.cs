/*
 * Lists three help request kinds for protobuf-net. The values start at 1, so C#'s
 * default(HelpRequestType) of 0 matches no member.
 */
namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name = @"HelpRequestType")]
    public enum HelpRequestType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_HELP_TIMERTASK", Value = 1)]
        ALLIANCE_HELP_TIMERTASK = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_HELP_RESEARCH", Value = 2)]
        ALLIANCE_HELP_RESEARCH = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ALLIANCE_HELP_REMOVE", Value = 3)]
        ALLIANCE_HELP_REMOVE = 3
    }
}
