/*
 * Empty protobuf-net message: it writes no fields of its own, and extensionObject keeps unknown
 * incoming fields so they are written back out.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSAcceptCirculationTask")]
  public class CSAcceptCirculationTask : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
