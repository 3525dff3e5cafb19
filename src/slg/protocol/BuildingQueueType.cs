/*
 * Lists the two building queue kinds, normal at 1 and VIP at 2, as protobuf-net enum values;
 * default(BuildingQueueType) is 0, which names neither.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"BuildingQueueType")]
    public enum BuildingQueueType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_QUEUE_TYPE_NORMAL", Value = 1)]
        BUILDING_QUEUE_TYPE_NORMAL = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_QUEUE_TYPE_VIP", Value = 2)]
        BUILDING_QUEUE_TYPE_VIP = 2
    }

}

#pragma warning restore CS1591, CS0612
