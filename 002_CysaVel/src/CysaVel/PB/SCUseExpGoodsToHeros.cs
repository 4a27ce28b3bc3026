/*
 * Returns lists of InstPlayerHero, InstHeroSkill and InstHeroSkillPos records, plus skillChange
 * and skillPosChange flags, in a protobuf-net message. Tags 2 through 5 match
 * SCGiveHeroExpGoodses, but tag 1 here is a repeated hero list rather than a single hero object.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseExpGoodsToHeros")]
  public class SCUseExpGoodsToHeros : global::ProtoBuf.IExtensible
  {
    public SCUseExpGoodsToHeros() {}
    
    /// <summary>
    /// Each hero is written as a separate length-prefixed tag-1 entry, so the list may hold any
    /// number of heroes, including none; on read, the order follows the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> _instPlayerHeros = new global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero>();
    [global::ProtoBuf.ProtoMember(1, Name=@"instPlayerHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.InstPlayerHero> instPlayerHeros
    {
      get { return _instPlayerHeros; }
    }
  
    /// <summary>
    /// Skill records for all heroes sit in one flat list, and nothing in this class links an entry
    /// to its hero.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkill> _instHeroSkills = new global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkill>();
    [global::ProtoBuf.ProtoMember(2, Name=@"instHeroSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkill> instHeroSkills
    {
      get { return _instHeroSkills; }
    }
  
    private readonly global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkillPos> _instHeroSkillPos = new global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkillPos>();
    [global::ProtoBuf.ProtoMember(3, Name=@"instHeroSkillPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::CysaVel.PB.InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
  
    /// <summary>
    /// Only true is written; a false flag and a missing field both read as false.
    /// </summary>
    private bool _skillChange = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool skillChange
    {
      get { return _skillChange; }
      set { _skillChange = value; }
    }
    /// <summary>
    /// Set independently of skillChange; the two flags use separate tags, 4 and 5.
    /// </summary>
    private bool _skillPosChange = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillPosChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool skillPosChange
    {
      get { return _skillPosChange; }
      set { _skillPosChange = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
