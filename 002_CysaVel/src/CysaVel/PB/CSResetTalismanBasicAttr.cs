/*
 * A protobuf-net message with a long under tag 1 and a bool under tag 2; each member is optional
 * and is left out of the output while it holds its default.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSResetTalismanBasicAttr")]
  public class CSResetTalismanBasicAttr : IExtensible {
    private long _talismanId;
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    private bool _isAutoSpendRuby;
    /// <summary>
    /// Bools travel as a one-byte varint; false equals the default, so only true is written.
    /// </summary>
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
