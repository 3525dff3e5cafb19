/*
 * Names the two completion kinds sent in BuildingCompletePush: build with wire value 1 and upgrade
 * with wire value 2.
 */
namespace slg.protocol
{
    [global::ProtoBuf.ProtoContract(Name = @"BuildingCompleteType")]
    public enum BuildingCompleteType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_COMPLETE_BUILD", Value = 1)]
        BUILDING_COMPLETE_BUILD = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"BUILDING_COMPLETE_UPGRADE", Value = 2)]
        BUILDING_COMPLETE_UPGRADE = 2
    }
}
