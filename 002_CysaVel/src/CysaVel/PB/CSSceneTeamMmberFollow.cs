/*
 * Protobuf-net message carrying one string, teamId, as field 1. Fields it does not define are
 * retained in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSSceneTeamMmberFollow")]
  public class CSSceneTeamMmberFollow : IExtensible
  {
    private string _teamId = string.Empty;
    /// <summary>
    /// The initializer and DefaultValue("") agree, so a fresh instance never holds null and the
    /// empty value never reaches the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string teamId
    {
      get { return _teamId; }
      set { _teamId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
