/*
 * Empty protobuf-net contract; its serialized form holds nothing beyond any unknown fields kept in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name=@"CSGetSceneTeam")]
  public class CSGetSceneTeam : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
