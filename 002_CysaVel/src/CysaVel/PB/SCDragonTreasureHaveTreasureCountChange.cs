/*
 * A protobuf-net message carrying two ints, under tags 1 and 2, each left out of the output when
 * it is zero.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCDragonTreasureHaveTreasureCountChange")]
  public class SCDragonTreasureHaveTreasureCountChange : IExtensible {
    private int _curTreasureCount;
    /// <summary>
    /// Varint-encoded: 5 fits in one byte, 200 needs two, and a negative value needs ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"curTreasureCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curTreasureCount {
      get { return _curTreasureCount; }
      set { _curTreasureCount = value; }
    }
    /// <summary>
    /// The class enforces no ordering or limit between this count and the one under tag 1.
    /// </summary>
    private int _totalTreasureCount;
    [ProtoMember(2, IsRequired = false, Name = @"totalTreasureCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int totalTreasureCount {
      get { return _totalTreasureCount; }
      set { _totalTreasureCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
