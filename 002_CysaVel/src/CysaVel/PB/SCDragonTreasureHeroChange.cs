/*
 * A protobuf-net contract with no declared members; its encoded body holds only fields kept by the
 * extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCDragonTreasureHeroChange")]
  public class SCDragonTreasureHeroChange : IExtensible {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
