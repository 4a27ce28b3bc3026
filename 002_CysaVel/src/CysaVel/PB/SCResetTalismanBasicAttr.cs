/*
 * A protobuf-net message whose only declared member is a nested TalismanInfo message under tag 1.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCResetTalismanBasicAttr")]
  public class SCResetTalismanBasicAttr : IExtensible {
    /// <summary>
    /// Null by default; while it is null nothing is written, so an empty body decodes back to null.
    /// </summary>
    private TalismanInfo _talismanInfo;
    [ProtoMember(1, IsRequired = false, Name = @"talismanInfo", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public TalismanInfo talismanInfo {
      get { return _talismanInfo; }
      set { _talismanInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
