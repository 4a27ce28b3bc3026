/*
 * Holds one protobuf-net message, InstXueInfo, which carries a heroId, an xueId, a level and a
 * levelExp as optional varint fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace CysaVel.PB {
  #region Messages

  /// <summary>
  /// All four fields are ints with a zero default, so any that are 0 are omitted from the wire. An
  /// instance with every field at 0 serializes to nothing.
  /// </summary>
  [global::System.Serializable, pb::ProtoContract(Name = @"InstXueInfo")]
  public class InstXueInfo : pb::IExtensible {

    public InstXueInfo() {}

    private int _heroId;
    [pb::ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _xueId;
    [pb::ProtoMember(2, IsRequired = false, Name=@"xueId", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int xueId {
      get { return _xueId; }
      set { _xueId = value; }
    }
    private int _level;
    [pb::ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Stored apart from level. No code here carries excess levelExp over into level or caps it.
    /// </summary>
    private int _levelExp;
    [global::System.ComponentModel.DefaultValue(default(int))]
    [pb::ProtoMember(4, IsRequired = false, Name=@"levelExp", DataFormat = pb::DataFormat.TwosComplement)]
    public int levelExp {
      get { return _levelExp; }
      set { _levelExp = value; }
    }
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion

}

#endregion Designer generated code
