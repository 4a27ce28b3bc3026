/*
 * Protobuf-net message with a long offlinePlayerId in field 1 and a bool informAllTeamMember in
 * field 2. Unknown fields are retained in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamMemberOffline")]
  public class CSTeamMemberOffline : IExtensible
  {
    /// <summary>
    /// The explicit default(long) initializer matches DefaultValue, so a new instance and a decoded
    /// message lacking field 1 both hold 0.
    /// </summary>
    private long _offlinePlayerId = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"offlinePlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long offlinePlayerId
    {
      get { return _offlinePlayerId; }
      set { _offlinePlayerId = value; }
    }
    private bool _informAllTeamMember = false;
    /// <summary>
    /// The bool goes out as varint field 2, tag byte 10. Because false is the default and is
    /// omitted, only true ever reaches the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"informAllTeamMember", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool informAllTeamMember
    {
      get { return _informAllTeamMember; }
      set { _informAllTeamMember = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
