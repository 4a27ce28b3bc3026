/*
 * A protobuf-net message with a nested SceneInfo message under tag 1 and an int under tag 2.
 */
using System;
using ProtoBuf;

namespace CysaVel.PB {
  [Serializable, ProtoContract(Name = @"SCEnterDragonTreasureScene")]
  public class SCEnterDragonTreasureScene : IExtensible {
    /// <summary>
    /// Null unless assigned; a null value is skipped when writing, so readers must expect null when
    /// tag 1 is missing.
    /// </summary>
    private SceneInfo _sceneInfo;
    [ProtoMember(1, IsRequired = false, Name = @"sceneInfo", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public SceneInfo sceneInfo {
      get { return _sceneInfo; }
      set { _sceneInfo = value; }
    }
    private int _safeRebornCdTime;
    /// <summary>
    /// Zero is the default and is omitted on the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"safeRebornCdTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int safeRebornCdTime {
      get { return _safeRebornCdTime; }
      set { _safeRebornCdTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
} // end of namespace CysaVel.PB
