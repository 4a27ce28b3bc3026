/*
 * Describes one title as a protobuf-net message. It holds flags, an end time, type, level,
 * validity and show values, five display strings, and two lists of attribute entries,
 * TitleBaseProp and TitleExtraProp. Each member is plain storage bound to a fixed tag from 1 to
 * 16. protobuf-net reads and writes it from the attributes, and the extension hook keeps fields
 * with undeclared tags.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleInfo")]
  public class TitleInfo : global::ProtoBuf.IExtensible
  {
    
    private int _titleId;
    /// <summary>
    /// The bool fields start as false, which is also their declared default, so false is never
    /// written and an absent flag reads as false.
    /// </summary>
    private bool _isActivity;
    private bool _isWear;
    /// <summary>
    /// endTime is a long written as a varint, and it is the only 64-bit member here; a 0 value is
    /// omitted.
    /// </summary>
    private long _endTime;
    private int _titleType;
    private int _level;
    /// <summary>
    /// validtime and show are independent ints with 0 defaults. This class does not derive either
    /// one from endTime or the flags.
    /// </summary>
    private int _validtime;
    private int _show;
    /// <summary>
    /// The five display strings start as "" to match DefaultValue(""), so empty ones are omitted
    /// and read back as "".
    /// </summary>
    private string _titleName = "";
    private string _titlePic = "";
    private string _titleIcon = "";
    private string _titleBg = "";
    private string _getWay = "";
    /// <summary>
    /// Both lists are readonly and getter-only, so protobuf-net appends to them when reading.
    /// Reusing an instance keeps old entries unless the lists are cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TitleBaseProp> _baseProp = new global::System.Collections.Generic.List<global::CysaVel.PB.TitleBaseProp>();
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.TitleExtraProp> _extraProp = new global::System.Collections.Generic.List<global::CysaVel.PB.TitleExtraProp>();
    private bool _isHave;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId; }
      set { _titleId = value; }
    }
  
    /// <summary>
    /// A bool is written as a one-byte varint only when true, because false equals the default.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isActivity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isActivity
    {
      get { return _isActivity; }
      set { _isActivity = value; }
    }
  
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isWear", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isWear
    {
      get { return _isWear; }
      set { _isWear = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((long)0), global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"titleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleType
    {
      get { return _titleType; }
      set { _titleType = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"validtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int validtime
    {
      get { return _validtime; }
      set { _validtime = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"show", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int show
    {
      get { return _show; }
      set { _show = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"titleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titleName
    {
      get { return _titleName; }
      set { _titleName = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"titlePic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titlePic
    {
      get { return _titlePic; }
      set { _titlePic = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"titleIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titleIcon
    {
      get { return _titleIcon; }
      set { _titleIcon = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"titleBg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string titleBg
    {
      get { return _titleBg; }
      set { _titleBg = value; }
    }
  
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"getWay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string getWay
    {
      get { return _getWay; }
      set { _getWay = value; }
    }
  
    /// <summary>
    /// Each TitleBaseProp goes out as its own length-delimited tag-14 entry, and list order is kept
    /// through a round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, Name=@"baseProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TitleBaseProp> baseProp
    {
      get { return _baseProp; }
    }
  
    /// <summary>
    /// extraProp uses tag 15 and the TitleExtraProp contract, so base and extra entries stay in
    /// separate lists even though their fields match.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, Name=@"extraProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.TitleExtraProp> extraProp
    {
      get { return _extraProp; }
    }
  
    /// <summary>
    /// isHave is a third, independent flag at tag 16. Nothing here ties it to isActivity or isWear.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"isHave", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isHave
    {
      get { return _isHave; }
      set { _isHave = value; }
    }
    /// <summary>
    /// Supplies protobuf-net with the unknown-field store, created only when createIfMissing is
    /// true, so tags outside this contract are preserved.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
