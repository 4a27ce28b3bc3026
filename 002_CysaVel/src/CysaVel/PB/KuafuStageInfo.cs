/*
 * Protobuf-net contracts for activity stages. KuafuActivityInfo holds a KuafuBattleType, two ints
 * and a repeated list of KuafuStageInfo. Each KuafuStageInfo holds a KuafuStageType, three
 * strings, a count and a start flag. String fields start as empty rather than null, and an empty
 * string is not written. A reader therefore gets empty text for any string left out of the
 * payload.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"KuafuStageInfo")]
  [global::System.Serializable]
  public class KuafuStageInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Enum varint at tag 1. SERVER_SELECT is both the initializer and the DefaultValue, so that
    /// stage type is omitted on write and restored when tag 1 is missing.
    /// </summary>
    private KuafuStageType _stageType = KuafuStageType.SERVER_SELECT;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(KuafuStageType.SERVER_SELECT)]
    public KuafuStageType stageType
    {
      get { return _stageType; }
      set { _stageType = value; }
    }

    /// <summary>
    /// Written as a length-prefixed UTF-8 string. The text is passed through as-is and is not
    /// parsed into a time.
    /// </summary>
    private string _openTimeDesc = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openTimeDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string openTimeDesc
    {
      get { return _openTimeDesc; }
      set { _openTimeDesc = value; }
    }

    /// <summary>
    /// This description is independent of openTimeDesc. Empty text is skipped on write.
    /// </summary>
    private string _resultTimeDesc = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resultTimeDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string resultTimeDesc
    {
      get { return _resultTimeDesc; }
      set { _resultTimeDesc = value; }
    }

    /// <summary>
    /// A leftCount of 0 is not serialized and reads back as 0, the same as an absent count.
    /// </summary>
    private int _leftCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftCount
    {
      get { return _leftCount; }
      set { _leftCount = value; }
    }

    /// <summary>
    /// A false flag is omitted. Nothing here ties it to stageType.
    /// </summary>
    private bool _isStarted = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isStarted", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isStarted
    {
      get { return _isStarted; }
      set { _isStarted = value; }
    }

    /// <summary>
    /// Empty tips are skipped on write; the reader then keeps string.Empty.
    /// </summary>
    private string _stageTips = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stageTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string stageTips
    {
      get { return _stageTips; }
      set { _stageTips = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::ProtoBuf.ProtoContract(Name=@"KuafuActivityInfo")]
  [global::System.Serializable]
  public class KuafuActivityInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// REGION is both the initializer and the DefaultValue, so a REGION type costs no bytes and a
    /// missing tag 1 yields REGION.
    /// </summary>
    private KuafuBattleType _kuafuType = KuafuBattleType.REGION;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kuafuType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(KuafuBattleType.REGION)]
    public KuafuBattleType kuafuType
    {
      get { return _kuafuType; }
      set { _kuafuType = value; }
    }

    /// <summary>
    /// A myServer value of 0 is omitted and reads back as 0.
    /// </summary>
    private int _myServer = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myServer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myServer
    {
      get { return _myServer; }
      set { _myServer = value; }
    }

    /// <summary>
    /// This int is independent of myServer. A value of 0 is not written.
    /// </summary>
    private int _myRegion = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myRegion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myRegion
    {
      get { return _myRegion; }
      set { _myRegion = value; }
    }

    /// <summary>
    /// Repeated stage messages at tag 4, appended in payload order into this get-only list. An
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.KuafuStageInfo> _stageInfoList = new global::System.Collections.Generic.List<CysaVel.PB.KuafuStageInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"stageInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.KuafuStageInfo> stageInfoList
    {
      get { return _stageInfoList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
