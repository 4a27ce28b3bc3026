/*
 * A protobuf-net message with a single long under tag 1 and an extension store for undeclared
 * fields.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSGetTalismanDecomposeResult")]
  public class CSGetTalismanDecomposeResult : IExtensible {
    private long _talismanId;
    /// <summary>
    /// A value of 0 matches the DefaultValue and is skipped when writing, so absent and zero read
    /// back the same.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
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
