/*
 * A protobuf-net message with a single nested TalismanInfo message under tag 1 and an extension
 * store for other tags.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCSaveTalismanBasicAttrResetResult")]
  public class SCSaveTalismanBasicAttrResetResult : IExtensible {
    private TalismanInfo _talismanInfo;
    /// <summary>
    /// Starts as null; a null member is skipped on output, so readers get null when tag 1 is
    /// absent.
    /// </summary>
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
