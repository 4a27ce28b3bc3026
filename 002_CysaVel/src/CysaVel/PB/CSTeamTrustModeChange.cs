/*
 * Protobuf-net message with a single int, trust, in field 1. Unrecognized fields are preserved
 * through extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamTrustModeChange")]
  public class CSTeamTrustModeChange : IExtensible
  {
    private int _trust;
    /// <summary>
    /// trust 1 is written as 08 01, while trust 0 is dropped as the default, leaving the message
    /// body empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trust", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trust
    {
      get { return _trust; }
      set { _trust = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
