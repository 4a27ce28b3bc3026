/*
 * Protobuf-net message with a single string, teamId, tagged as field 1. Unrecognized fields are
 * preserved in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSQuitSceneTeam")]
  public class CSQuitSceneTeam : IExtensible
  {
    private string _teamId = string.Empty;
    /// <summary>
    /// _teamId starts as string.Empty to match DefaultValue(""), so an unset id is not serialized
    /// and an absent field decodes to empty rather than null.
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
