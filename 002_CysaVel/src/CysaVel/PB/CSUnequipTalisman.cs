/*
 * A protobuf-net message carrying a single int under tag 1, plus an extension store for undeclared
 * fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSUnequipTalisman")]
  public class CSUnequipTalisman : IExtensible {
    private int _heroId;
    /// <summary>
    /// Encoded as a varint: 1 takes one byte, -1 takes ten, and 0 is omitted.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
