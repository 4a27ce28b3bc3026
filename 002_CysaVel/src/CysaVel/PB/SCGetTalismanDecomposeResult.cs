/*
 * A protobuf-net message with a long under tag 1 and a repeated list of nested SelectedItem
 * messages under tag 2, the same shape as SCDecomposeTalisman under its own contract name.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCGetTalismanDecomposeResult")]
  public class SCGetTalismanDecomposeResult : IExtensible {
    private long _talismanId;
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    /// <summary>
    /// Getter-only, so callers fill it with Add; deserializing appends each element it reads.
    /// </summary>
    private readonly List<SelectedItem> _itemList = new List<SelectedItem>();
    [ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
    public List<SelectedItem> itemList {
      get { return _itemList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
