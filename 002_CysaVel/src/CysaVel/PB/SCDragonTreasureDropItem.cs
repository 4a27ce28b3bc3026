/*
 * A protobuf-net message carrying a repeated list of nested SelectedItem messages under tag 1 and
 * an int under tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCDragonTreasureDropItem")]
  public class SCDragonTreasureDropItem : IExtensible {
    /// <summary>
    /// Each element is written as its own tag-1 field, so an empty list produces no bytes for it.
    /// </summary>
    private readonly List<SelectedItem> _dropItems = new List<SelectedItem>();
    [ProtoMember(1, Name = @"dropItems", DataFormat = DataFormat.Default)]
    public List<SelectedItem> dropItems {
      get { return _dropItems; }
    }

    private int _dropPath;
    /// <summary>
    /// Zero is the default and is omitted.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"dropPath", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int dropPath {
      get { return _dropPath; }
      set { _dropPath = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
