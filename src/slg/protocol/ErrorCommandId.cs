/*
 * Holds the single error command id, 99, as a protobuf-net enum value just below the 100 to 2906
 * command ids declared in the other files.
 */
#pragma warning disable CS1591, CS0612
namespace slg.protocol
{

    [global::ProtoBuf.ProtoContract(Name = @"ErrorCommandId")]
    public enum ErrorCommandId
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"ERROR_COMMAND_ID", Value = 99)]
        ERROR_COMMAND_ID = 99
    }

}

#pragma warning restore CS1591, CS0612
