/*
 * A protobuf-net message holding a single int under tag 1, with an extension store that keeps
 * unrecognised fields across a read and rewrite.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"CSComposeTalisman")]
  public class CSComposeTalisman : IExtensible {
    private int _talismanConfigId;
    /// <summary>
    /// Zero equals the default and is not written, so a reader cannot tell zero from absent.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"talismanConfigId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int talismanConfigId {
      get { return _talismanConfigId; }
      set { _talismanConfigId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
