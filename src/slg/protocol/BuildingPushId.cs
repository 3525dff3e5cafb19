/*
 * Gives each building push message a fixed protobuf-net enum value, 50200 to 50204 with no gaps.
 * It turns off the missing-XML-doc (CS1591) and obsolete-use (CS0612) warnings until the matching
 * restore.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    /// <summary>
    /// No member holds 0, so default(BuildingPushId) is a number with no name here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BuildingPushId")]
    public enum BuildingPushId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_QUEUE_PUSH", Value = 50200)]
        BUILDING_QUEUE_PUSH = 50200,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_LIST_PUSH", Value = 50201)]
        BUILDING_LIST_PUSH = 50201,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_REMOVE_PUSH", Value = 50202)]
        BUILDING_REMOVE_PUSH = 50202,
            
        [global::ProtoBuf.ProtoEnum(Name = @"UNLOCKED_AREA_PUSH", Value = 50203)]
        UNLOCKED_AREA_PUSH = 50203,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_COMPLETE_PUSH", Value = 50204)]
        BUILDING_COMPLETE_PUSH = 50204
    }

}

#pragma warning restore CS1591, CS0612
