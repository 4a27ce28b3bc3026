/*
 * Protobuf-net message holding a repeated list of PlayerSimpleInfo as field 1. Unrecognized fields
 * are retained in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamGetRequestList")]
  public class SCTeamGetRequestList : IExtensible
  {
    private readonly List<PlayerSimpleInfo> _playerInfo = new List<PlayerSimpleInfo>();
    /// <summary>
    /// The get-only readonly list is never null. protobuf-net adds decoded entries into it, and an
    /// empty list serializes to no bytes.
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
