/*
 * A protobuf-net contract with no declared members, so its body is empty except for unknown fields
 * held in the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSDragonTreasureTeamChange")]
  public class CSDragonTreasureTeamChange : IExtensible {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
