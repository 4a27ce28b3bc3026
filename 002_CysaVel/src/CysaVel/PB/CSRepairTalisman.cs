/*
 * A protobuf-net message holding a long under tag 1, with an extension store that round-trips any
 * fields it does not declare.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSRepairTalisman")]
  public class CSRepairTalisman : IExtensible {
    private long _talismanId;
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Passing false returns no object when none exists yet; passing true creates one on demand.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
