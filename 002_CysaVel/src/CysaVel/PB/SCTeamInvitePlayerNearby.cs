/*
 * Protobuf-net message carrying one repeated PlayerSimpleInfo list, playerInfo, in field 1.
 * Unknown fields are kept in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamInvitePlayerNearby")]
  public class SCTeamInvitePlayerNearby : IExtensible
  {
    private readonly List<PlayerSimpleInfo> _playerInfo = new List<PlayerSimpleInfo>();
    /// <summary>
    /// Each list entry is written as a separate field 1 record. A decoded message with no entries
    /// leaves the preallocated list empty rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PlayerSimpleInfo> playerInfo
    {
      get { return _playerInfo; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
