/*
 * Protobuf enum of hero reset kinds, with values 1 to 6 and none at 0.
 */
namespace CysaVel.PB
{
  /// <summary>
  /// The ProtoContract and ProtoEnum names and values fix the wire form for protobuf-net; each
  /// attribute's Value matches the C# number, and changing either breaks exchange with peers.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ResetHeroType")]
  public enum ResetHeroType
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_LEVEL", Value=1)]
    RESET_HERO_LEVEL = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_QUALITY", Value=2)]
    RESET_HERO_QUALITY = 2,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_STAR", Value=3)]
    RESET_HERO_STAR = 3,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_CHONGXUE", Value=4)]
    RESET_HERO_CHONGXUE = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_SKILL", Value=5)]
    RESET_HERO_SKILL = 5,
            
    [global::ProtoBuf.ProtoEnum(Name=@"RESET_HERO_XINJUE", Value=6)]
    RESET_HERO_XINJUE = 6
  }
  
}
