/*
 * Empty protobuf-net message whose encoding contains only unknown fields preserved in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamPlayersPos")]
  public class CSTeamPlayersPos : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
