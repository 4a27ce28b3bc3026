/*
 * A protobuf-net message pairing an int under tag 1 with a long under tag 2; both are optional,
 * and members holding zero are left off the wire.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSEquipTalisman")]
  public class CSEquipTalisman : IExtensible {
    private int _heroId;
    [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Tag 2 is fixed by the contract, and renumbering either member breaks compatibility with data
    /// already encoded.
    /// </summary>
    private long _talismanId;
    [ProtoMember(2, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
