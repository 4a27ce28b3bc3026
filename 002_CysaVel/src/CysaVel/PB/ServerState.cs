/*
 * Server states for protobuf-net, 0 to 4, with SERVER_STATE_NORMAL at 0, so the C# default value
 * reads as normal.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// The attribute names are the wire names; each Value stays equal to the member's number.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ServerState")]
  public enum ServerState
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_STATE_NORMAL", Value=0)]
    SERVER_STATE_NORMAL = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_STATE_RECOMMEND", Value=1)]
    SERVER_STATE_RECOMMEND = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_STATE_MAINTAIN", Value=2)]
    SERVER_STATE_MAINTAIN = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_STATE_BUSY", Value=3)]
    SERVER_STATE_BUSY = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"SERVER_STATE_CONGESTION", Value=4)]
    SERVER_STATE_CONGESTION = 4
  }
  
}
