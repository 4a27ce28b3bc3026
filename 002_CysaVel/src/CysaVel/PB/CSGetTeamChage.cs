/*
 * Protobuf-net message without fields; unknown fields received are stored in extensionObject and
 * written back unchanged.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSGetTeamChage")]
  public class CSGetTeamChage : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
