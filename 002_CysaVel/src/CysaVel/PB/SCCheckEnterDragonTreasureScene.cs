/*
 * A protobuf-net message with four optional members: a bool, a string and two ints. Their
 * declaration order differs from their tag order, and the tags, not the order in the class, define
 * the wire layout.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCCheckEnterDragonTreasureScene")]
  public class SCCheckEnterDragonTreasureScene : IExtensible {
    private bool _canEnter;
    [ProtoMember(1, IsRequired = false, Name = @"canEnter", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool canEnter {
      get { return _canEnter; }
      set { _canEnter = value; }
    }
    /// <summary>
    /// Starts as the empty string, which matches the declared default, so an empty reason is not
    /// written.
    /// </summary>
    private string _reason = "";
    /// <summary>
    /// Tag 4 is declared ahead of tags 2 and 3; the number, not the position, identifies it on the
    /// wire, so keep it unchanged.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"reason", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string reason {
      get { return _reason; }
      set { _reason = value; }
    }
    private int _sceneType;
    [ProtoMember(2, IsRequired = false, Name = @"sceneType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sceneType {
      get { return _sceneType; }
      set { _sceneType = value; }
    }
    private int _lineId;
    [ProtoMember(3, IsRequired = false, Name = @"lineId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int lineId {
      get { return _lineId; }
      set { _lineId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
