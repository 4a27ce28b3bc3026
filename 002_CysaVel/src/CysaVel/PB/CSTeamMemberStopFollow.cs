/*
 * Protobuf-net message with no fields; extensionObject carries any unrecognized fields through a
 * decode and re-encode.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamMemberStopFollow")]
  public class CSTeamMemberStopFollow : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
