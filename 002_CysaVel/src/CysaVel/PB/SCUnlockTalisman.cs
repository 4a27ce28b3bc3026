/*
 * A protobuf-net message holding a single int under tag 1, with an extension store for undeclared
 * tags.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCUnlockTalisman")]
  public class SCUnlockTalisman : IExtensible {
    private int _heroId;
    /// <summary>
    /// Zero equals the default and is left out, so absent and zero decode alike.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
