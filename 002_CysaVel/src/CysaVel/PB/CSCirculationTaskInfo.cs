/*
 * Field-less protobuf-net contract whose encoded body is empty, apart from unknown fields kept in
 * extensionObject and re-emitted.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSCirculationTaskInfo")]
  public class CSCirculationTaskInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
