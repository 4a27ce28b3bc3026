/*
 * A protobuf-net contract with no declared members: it encodes to an empty body, apart from any
 * unknown fields kept by the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSCheckEnterDragonTreasureScene")]
  public class CSCheckEnterDragonTreasureScene : IExtensible {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
