/*
 * Empty protobuf-net message; nothing is encoded except unknown fields preserved by
 * extensionObject from an earlier decode.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamGetRequestList")]
  public class CSTeamGetRequestList : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
