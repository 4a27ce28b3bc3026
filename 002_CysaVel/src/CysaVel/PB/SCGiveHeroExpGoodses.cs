/*
 * Returns one InstPlayerHero object, lists of InstHeroSkill and InstHeroSkillPos records, and two
 * flags, skillChange and skillPosChange, in a protobuf-net message. Nothing in this class ties a
 * flag to its list, so a reader should not assume a list is empty when its flag is false, or
 * filled when it is true.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGiveHeroExpGoodses")]
  public class SCGiveHeroExpGoodses : global::ProtoBuf.IExtensible
  {
    public SCGiveHeroExpGoodses() {}
    
    /// <summary>
    /// Null when the field is absent from the stream.
    /// </summary>
    private InstPlayerHero _instPlayerHero = default(InstPlayerHero);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instPlayerHero", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public InstPlayerHero instPlayerHero
    {
      get { return _instPlayerHero; }
      set { _instPlayerHero = value; }
    }
  
    /// <summary>
    /// InstHeroSkill is named without the namespace prefix used elsewhere; it resolves to the same
    /// type because this class sits in CysaVel.PB.
    /// </summary>
    private readonly global::System.Collections.Generic.List<InstHeroSkill> _instHeroSkills = new global::System.Collections.Generic.List<InstHeroSkill>();
    [global::ProtoBuf.ProtoMember(2, Name=@"instHeroSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InstHeroSkill> instHeroSkills
    {
      get { return _instHeroSkills; }
    }
  
    private readonly global::System.Collections.Generic.List<InstHeroSkillPos> _instHeroSkillPos = new global::System.Collections.Generic.List<InstHeroSkillPos>();
    [global::ProtoBuf.ProtoMember(3, Name=@"instHeroSkillPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
  
    /// <summary>
    /// False is the default and is not written, so only a true flag reaches the wire, as key 0x20
    /// followed by 0x01.
    /// </summary>
    private bool _skillChange = default(bool);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool skillChange
    {
      get { return _skillChange; }
      set { _skillChange = value; }
    }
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
