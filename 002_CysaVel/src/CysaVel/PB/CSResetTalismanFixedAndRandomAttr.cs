/*
 * A protobuf-net message carrying a long under tag 1 and a bool under tag 2, plus an extension
 * store for any fields outside these two tags.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSResetTalismanFixedAndRandomAttr")]
  public class CSResetTalismanFixedAndRandomAttr : IExtensible {
    private long _talismanId;
    /// <summary>
    /// The long is a plain varint, so negative values cost ten bytes and zero is not written at
    /// all.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    private bool _isAutoSpendRuby;
    [ProtoMember(2, IsRequired = false, Name = @"isAutoSpendRuby", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isAutoSpendRuby {
      get { return _isAutoSpendRuby; }
      set { _isAutoSpendRuby = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
