/*
 * Field-less protobuf-net message; any unknown fields it decodes are held in extensionObject and
 * serialized again.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamLeaderStopFollow")]
  public class CSTeamLeaderStopFollow : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
