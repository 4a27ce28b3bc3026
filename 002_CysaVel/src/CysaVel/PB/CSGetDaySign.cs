/*
 * Protobuf-net message with no declared fields; only unknown fields held in extensionObject ever
 * get serialized.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSGetDaySign")]
  public class CSGetDaySign : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
