/*
 * Protobuf enum of special states from -1 to 8; NONE is -1 while NONE_CONTROLLER_NORMAL takes 0,
 * so the C# default value is NONE_CONTROLLER_NORMAL, not NONE.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"SpeState")]
  public enum SpeState
  {
            
    /// <summary>
    /// A negative value: protobuf writes enums as int32 varints, so -1 takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=-1)]
    NONE = -1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"NONE_CONTROLLER_NORMAL", Value=0)]
    NONE_CONTROLLER_NORMAL = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"NORMAL", Value=1)]
    NORMAL = 1,
            
    /// <summary>
    /// Some names match ExportValueClass members but the numbers differ; HIT_FLY is 2 here and 15
    /// there.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"HIT_FLY", Value=2)]
    HIT_FLY = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SKILL_MOVE", Value=3)]
    SKILL_MOVE = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"FLOAT", Value=4)]
    FLOAT = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"FLOAT_BIG", Value=5)]
    FLOAT_BIG = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"HIT_DOWN", Value=6)]
    HIT_DOWN = 6,
            
    [global::ProtoBuf.ProtoEnum(Name=@"AFTER_DOWN", Value=7)]
    AFTER_DOWN = 7,
            
    [global::ProtoBuf.ProtoEnum(Name=@"BEFORE_DOWN", Value=8)]
    BEFORE_DOWN = 8
  }
  
}
