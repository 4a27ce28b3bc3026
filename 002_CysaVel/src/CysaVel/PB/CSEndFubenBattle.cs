/*
 * Packs a fuben id, a seed string, three repeated lists of BattleHero, SkillRelease and
 * FubenTarget records, an optional BattleUserInput object, a win flag and an optional
 * FubenBattleCheckData object into one protobuf-net message. Scalars and object fields are skipped
 * on write when they hold their defaults (zero, empty, false, null). The lists are written one
 * element per entry and are never null themselves.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSEndFubenBattle")]
  public class CSEndFubenBattle : global::ProtoBuf.IExtensible
  {
    public CSEndFubenBattle() {}
    
    private int _fubenId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fubenId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fubenId
    {
      get { return _fubenId; }
      set { _fubenId = value; }
    }
    /// <summary>
    /// Starts as an empty string, which equals its DefaultValue, so an unset seed is not
    /// serialized.
    /// </summary>
    private string _seed = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string seed
    {
      get { return _seed; }
      set { _seed = value; }
    }
    /// <summary>
    /// Get-only and created with the object, so callers add to this list rather than replace it;
    /// deserializing appends the decoded BattleHero entries in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> _battleHeros = new global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero>();
    [global::ProtoBuf.ProtoMember(3, Name=@"battleHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.BattleHero> battleHeros
    {
      get { return _battleHeros; }
    }
  
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease> _heroSkillRelease = new global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heroSkillRelease", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.SkillRelease> heroSkillRelease
    {
      get { return _heroSkillRelease; }
    }
  
    /// <summary>
    /// Stays null unless it is set or read from the stream, so consumers must check for null before
    /// use.
    /// </summary>
    private BattleUserInput _battleUserInput = default(BattleUserInput);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battleUserInput", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public BattleUserInput battleUserInput
    {
      get { return _battleUserInput; }
      set { _battleUserInput = value; }
    }
    private bool _isWin = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin
    {
      get { return _isWin; }
      set { _isWin = value; }
    }
    /// <summary>
    /// Tag 7 is not declared, so a tag-7 field sent by another peer is kept only in the extension
    /// object; the targets list uses tag 8.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.FubenTarget> _targets = new global::System.Collections.Generic.List<global::CysaVel.PB.FubenTarget>();
    [global::ProtoBuf.ProtoMember(8, Name=@"targets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.FubenTarget> targets
    {
      get { return _targets; }
    }
  
    /// <summary>
    /// Null when absent, like battleUserInput; when set, it is written as a nested length-prefixed
    /// message under tag 9.
    /// </summary>
    private FubenBattleCheckData _checkData = default(FubenBattleCheckData);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"checkData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public FubenBattleCheckData checkData
    {
      get { return _checkData; }
      set { _checkData = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
