/*
 * A protobuf-net message returning an int under tag 1 together with a nested TalismanInfo message
 * under tag 2.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCComposeTalisman")]
  public class SCComposeTalisman : IExtensible {
    private int _talismanConfigId;
    /// <summary>
    /// Zero is the default and is omitted on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"talismanConfigId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int talismanConfigId {
      get { return _talismanConfigId; }
      set { _talismanConfigId = value; }
    }
    /// <summary>
    /// Null by default; a null reference is not written, so a reader gets null when tag 2 is
    /// absent.
    /// </summary>
    private TalismanInfo _talismanInfo;
    [ProtoMember(2, IsRequired = false, Name = @"talismanInfo", DataFormat = DataFormat.Default)]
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
