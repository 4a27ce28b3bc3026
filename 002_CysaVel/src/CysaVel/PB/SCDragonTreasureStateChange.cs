/*
 * A protobuf-net message whose sole declared member is a repeated list of nested
 * TreasureAttackStateChange messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCDragonTreasureStateChange")]
  public class SCDragonTreasureStateChange : IExtensible {
    /// <summary>
    /// The list exists from construction, so it is never null here; deserializing adds elements to
    /// it, and an empty list writes nothing.
    /// </summary>
    private readonly List<TreasureAttackStateChange> _treasureAttackStateChange = new List<TreasureAttackStateChange>();
    [ProtoMember(1, Name = @"treasureAttackStateChange", DataFormat = DataFormat.Default)]
    public List<TreasureAttackStateChange> treasureAttackStateChange {
      get { return _treasureAttackStateChange; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
