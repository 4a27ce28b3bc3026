/*
 * A protobuf-net message with a nested TalismanInfo message under tag 1 and a float under tag 2.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCResetTalismanFixedAndRandomAttr")]
  public class SCResetTalismanFixedAndRandomAttr : IExtensible {
    /// <summary>
    /// Null by default and omitted while null.
    /// </summary>
    private TalismanInfo _talismanInfo;
    [ProtoMember(1, IsRequired = false, Name = @"talismanInfo", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public TalismanInfo talismanInfo {
      get { return _talismanInfo; }
      set { _talismanInfo = value; }
    }
    private float _basicAttrAddedChange;
    /// <summary>
    /// FixedSize writes the float as four little-endian IEEE 754 bytes, and a value of 0 equals the
    /// default and is not written.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"basicAttrAddedChange", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float basicAttrAddedChange {
      get { return _basicAttrAddedChange; }
      set { _basicAttrAddedChange = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
