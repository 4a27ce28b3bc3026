/*
 * A protobuf-net message pairing a long under tag 1 with a repeated list of nested SelectedItem
 * messages under tag 2, plus an extension store for other tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCDecomposeTalisman")]
  public class SCDecomposeTalisman : IExtensible {
    private long _talismanId;
    [ProtoMember(1, IsRequired = false, Name = @"talismanId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long talismanId {
      get { return _talismanId; }
      set { _talismanId = value; }
    }
    /// <summary>
    /// Getter-only and readonly: deserializing appends each element to this instance rather than
    /// replacing the list, and an empty list writes nothing.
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
