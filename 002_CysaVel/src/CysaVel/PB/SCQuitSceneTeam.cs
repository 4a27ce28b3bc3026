/*
 * Protobuf-net message with one string, teamId, as field 1. Unrecognized fields are kept in
 * extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"SCQuitSceneTeam")]
  public class SCQuitSceneTeam : IExtensible
  {
    private string _teamId = string.Empty;
    /// <summary>
    /// Starting at string.Empty, matched by DefaultValue(""), means an unset teamId is never
    /// serialized and decodes as empty, never null.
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
