/*
 * A protobuf-net message returning a nested TalismanInfo message under tag 1 and a long under tag
 * 2.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCEquipTalisman")]
  public class SCEquipTalisman : IExtensible {
    /// <summary>
    /// Null by default and not written while null.
    /// </summary>
    private TalismanInfo _talismanInfo;
    [ProtoMember(1, IsRequired = false, Name = @"talismanInfo", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public TalismanInfo talismanInfo {
      get { return _talismanInfo; }
      set { _talismanInfo = value; }
    }
    private long _unequipTalismanId;
    /// <summary>
    /// A zero long equals the default and is omitted, so readers see 0 whether it was set to zero
    /// or never set.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"unequipTalismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long unequipTalismanId {
      get { return _unequipTalismanId; }
      set { _unequipTalismanId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
