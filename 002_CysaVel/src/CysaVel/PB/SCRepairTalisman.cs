/*
 * A protobuf-net message pairing a long under tag 1 with an int under tag 2, each optional and
 * omitted when zero.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCRepairTalisman")]
  public class SCRepairTalisman : IExtensible {
    /// <summary>
    /// Tag 1 must match the number the other side expects; changing it breaks decoding.
    /// </summary>
    private long _talismanId;
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    private int _durability;
    /// <summary>
    /// Plain varint encoding: 100 takes one byte, 1000 takes two, and any negative value takes ten.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"durability", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int durability {
      get { return _durability; }
      set { _durability = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
