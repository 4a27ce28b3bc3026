/*
 * Protobuf-net message with one long, playerId, as field 1. Unrecognized fields are kept in
 * extensionObject, so they survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSChangeSceneTeamLeader")]
  public class CSChangeSceneTeamLeader : IExtensible
  {
    private long _playerId;
    /// <summary>
    /// A playerId of 0 equals the DefaultValue and is not written. When the field is missing, it
    /// reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
