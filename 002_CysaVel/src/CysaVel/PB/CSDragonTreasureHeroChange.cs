/*
 * A protobuf-net message whose only declared member is a repeated list of nested BattleHero
 * messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSDragonTreasureHeroChange")]
  public class CSDragonTreasureHeroChange : IExtensible {
    /// <summary>
    /// Readonly and getter-only: deserializing adds into this existing list, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly List<BattleHero> _hero = new List<BattleHero>();
    [ProtoMember(1, Name = @"hero", DataFormat = DataFormat.Default)]
    public List<BattleHero> hero {
      get { return _hero; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
