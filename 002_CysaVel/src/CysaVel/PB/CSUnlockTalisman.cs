/*
 * A protobuf-net message holding one int under tag 1; unknown tags met while reading are kept in
 * the extension store.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSUnlockTalisman")]
  public class CSUnlockTalisman : IExtensible {
    private int _heroId;
    /// <summary>
    /// Zero equals the default, so an unset value and an explicit zero encode identically.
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
