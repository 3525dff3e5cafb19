/*
 * Declares protobuf-net ids for soldier training: five push ids, 50501 to 50505, and ten command
 * ids, 500 to 509, each set consecutive and in declaration order. Names don't pair across the two
 * sets: TRAINING_SOLDIER_TRAIN_DONE is push 50501, while TRAINING_TRAIN_DONE is command 506.
 */
using ProtoBuf;
namespace slg.protocol
{
  [ProtoContract(Name = @"TrainingPushId")]
  public enum TrainingPushId    
  {
    
    [ProtoEnum(Name = @"TRAINING_SOLDIER_TRAIN_DONE", Value = 50501)]
    TRAINING_SOLDIER_TRAIN_DONE = 50501,
    
    [ProtoEnum(Name = @"TRAINING_SOLDIER_TRAINING", Value = 50502)]
    TRAINING_SOLDIER_TRAINING = 50502,
    
    [ProtoEnum(Name = @"TRAINING_FORMATION", Value = 50503)]
    TRAINING_FORMATION = 50503,
    
    [ProtoEnum(Name = @"TRAINING_SOLDIER_ALL", Value = 50504)]
    TRAINING_SOLDIER_ALL = 50504,
    
    [ProtoEnum(Name = @"TRAINING_MARCH_SOLDIER", Value = 50505)]
    TRAINING_MARCH_SOLDIER = 50505
  }
  
  [ProtoContract(Name = @"TrainCommandId")]
  public enum TrainCommandId    
  {
    
    [ProtoEnum(Name = @"TRAINING_TRAIN", Value = 500)]
    TRAINING_TRAIN = 500,
    
    [ProtoEnum(Name = @"TRAINING_ALL_SOLDIER", Value = 501)]
    TRAINING_ALL_SOLDIER = 501,
    
    [ProtoEnum(Name = @"TRAINING_SET_FORMATION", Value = 502)]
    TRAINING_SET_FORMATION = 502,
    
    [ProtoEnum(Name = @"TRAINING_TRAIN_REDUCE", Value = 503)]
    TRAINING_TRAIN_REDUCE = 503,
    
    [ProtoEnum(Name = @"TRAINING_TRAIN_ACC", Value = 504)]
    TRAINING_TRAIN_ACC = 504,
    
    /// <summary>
    /// MARCHING_SOLDIER_LIST, at 505, lacks the TRAINING_ prefix but sits inside the same
    /// consecutive command block.
    /// </summary>
    [ProtoEnum(Name = @"MARCHING_SOLDIER_LIST", Value = 505)]
    MARCHING_SOLDIER_LIST = 505,
    
    [ProtoEnum(Name = @"TRAINING_TRAIN_DONE", Value = 506)]
    TRAINING_TRAIN_DONE = 506,
    
    [ProtoEnum(Name = @"TRAINING_DELETE_SOLDIER", Value = 507)]
    TRAINING_DELETE_SOLDIER = 507,
    
    [ProtoEnum(Name = @"TRAINING_DIAMOND_TRAIN", Value = 508)]
    TRAINING_DIAMOND_TRAIN = 508,
    
    [ProtoEnum(Name = @"TRAINING_TRAIN_ITEM_ACC", Value = 509)]
    TRAINING_TRAIN_ITEM_ACC = 509
  }
}
