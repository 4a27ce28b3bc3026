/*
 * Defines a protobuf-net message for one granted object: a class id, an object id and an amount,
 * two bool flags, and optionally a full InstPlayerHero with lists of InstHeroSkill, InstHeroEquip
 * and InstHeroSkillPos entries. Scalar members default to 0 or false and are omitted at those
 * values. The hero is null unless it is set or read, and the three lists start empty. Nested
 * messages are serialized through their own protobuf-net contracts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using CysaVel.PB;

namespace CysaVel.PB
{
  [Serializable, ProtoContract(Name = @"SingleObject")]
  public class SingleObject : IExtensible
  {
    private int _classId;
    private int _objId;
    private int _valNum;
    private InstPlayerHero _hero;
    /// <summary>
    /// The three lists are readonly and getter-only, so protobuf-net fills them in place. When a
    /// message is merged into an existing instance, its entries are appended to those already
    /// present.
    /// </summary>
    private readonly System.Collections.Generic.List<InstHeroSkill> _heroSkill = new System.Collections.Generic.List<InstHeroSkill>();
    private readonly System.Collections.Generic.List<InstHeroEquip> _heroEquip = new System.Collections.Generic.List<InstHeroEquip>();
    private bool _isHeroToGoods = default(bool);
    private bool _firstObtain = default(bool);
    private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
    private IExtension extensionObject;
		
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"classId", DataFormat = DataFormat.TwosComplement)]
    public int classId
    {
      get { return _classId; }
      set { _classId = value; }
    }
    [System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"objId", DataFormat = DataFormat.TwosComplement)]
    public int objId
    {
      get { return _objId; }
      set { _objId = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"valNum", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int valNum
    {
      get { return _valNum; }
      set { _valNum = value; }
    }
    /// <summary>
    /// Because the DefaultValue is null, the hero sub-message is written only when set. A message
    /// without tag 4 leaves hero null, so readers must check it before use.
    /// </summary>
    [System.ComponentModel.DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name=@"hero", DataFormat = DataFormat.Default)]
    public InstPlayerHero hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    [ProtoMember(5, Name=@"heroSkill", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<InstHeroSkill> heroSkill
    {
      get { return _heroSkill; }
    }

    [ProtoMember(6, Name = @"heroEquip", DataFormat = DataFormat.Default)]
    public System.Collections.Generic.List<InstHeroEquip> heroEquip
    {
      get { return _heroEquip; }
    }
    /// <summary>
    /// The bools use DataFormat.Default and take one varint byte each when true. False is skipped.
    /// </summary>
    [System.ComponentModel.DefaultValue(default(bool))]
    [ProtoMember(7, IsRequired = false, Name=@"isHeroToGoods", DataFormat = DataFormat.Default)]
    public bool isHeroToGoods
    {
      get { return _isHeroToGoods; }
      set { _isHeroToGoods = value; }
    }
    [ProtoMember(8, IsRequired = false, Name=@"firstObtain", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool firstObtain
    {
      get { return _firstObtain; }
      set { _firstObtain = value; }
    }
    /// <summary>
    /// Tag 9 is an unpacked repeated field, like tags 5 and 6.
    /// </summary>
    [ProtoMember(9, Name=@"instHeroSkillPos", DataFormat = DataFormat.Default)]
    public List<InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
    #region IExtensible
    IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
}
