/*
 * Protobuf-net message with one repeated TeamPlayerPos list in field 1. Unknown fields are
 * preserved in extensionObject.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCTeamPlayersPos")]
  public class SCTeamPlayersPos : IExtensible
  {
    private readonly List<TeamPlayerPos> _teamPlayersPos = new List<TeamPlayerPos>();
    /// <summary>
    /// With no setter, callers fill the existing list in place, and decoding appends to it. Zero
    /// entries produce no output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"teamPlayersPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<TeamPlayerPos> teamPlayersPos
    {
      get { return _teamPlayersPos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
