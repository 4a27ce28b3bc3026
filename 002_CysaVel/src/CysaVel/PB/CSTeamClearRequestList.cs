/*
 * Protobuf-net contract with no fields of its own; extensionObject holds and re-emits any unknown
 * fields it receives.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSTeamClearRequestList")]
  public class CSTeamClearRequestList : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
