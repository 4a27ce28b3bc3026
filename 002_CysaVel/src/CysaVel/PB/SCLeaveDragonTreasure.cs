/*
 * A protobuf-net message holding a single int under tag 1, plus an extension store for fields it
 * does not declare.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCLeaveDragonTreasure")]
  public class SCLeaveDragonTreasure : IExtensible {
    private int _leaveResult;
    /// <summary>
    /// Zero is the default and is not written, so an explicit 0 and a missing field look the same.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"leaveResult", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int leaveResult {
      get { return _leaveResult; }
      set { _leaveResult = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
