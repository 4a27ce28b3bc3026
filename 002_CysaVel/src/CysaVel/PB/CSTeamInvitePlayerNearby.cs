/*
 * Protobuf-net message carrying a single int, nearbyType, as field 1. Unrecognized fields are kept
 * in extensionObject.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamInvitePlayerNearby")]
  public class CSTeamInvitePlayerNearby : IExtensible
  {
    private int _nearbyType;
    /// <summary>
    /// nearbyType 2 encodes as 08 02, while 0 is dropped because it equals DefaultValue, so both
    /// sides read 0 when nothing was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nearbyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nearbyType
    {
      get { return _nearbyType; }
      set { _nearbyType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
