/*
 * Declares protobuf-net message classes for equipment, hero quality, star, summon and
 * experience-goods exchanges, in pairs prefixed CS and SC. ProtoMember maps each property to a
 * numbered field. Those numbers, not property names or declaration order, are what the bytes
 * carry, so they must match the other side. A scalar or object field with IsRequired false and a
 * DefaultValue is not written while it holds that default. Repeated fields are get-only lists that
 * the serializer fills in place. Every class implements IExtensible, so fields it does not declare
 * are kept through a read and re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB
{
	// request
  [Serializable, ProtoContract(Name=@"CSEquipLevelUp")]
  public class CSEquipLevelUp : IExtensible
  {
    /// <summary>
    /// Both backing fields start at 0, the same as their DefaultValue. A request whose partId or
    /// heroId is never set therefore omits that field, and the reader also gets 0.
    /// </summary>
    private int _partId;
    private int _heroId;
    /// <summary>
    /// The list is created once and never replaced. protobuf-net adds decoded items through the
    /// getter, so deserializing into an existing instance appends to whatever it already holds
    /// rather than replacing it.
    /// </summary>
    private readonly List<SelectedItem> _usedItems = new List<SelectedItem>();
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Values 0 to 127 take one byte, and any
    /// negative value takes ten bytes. Only tag 1 goes on the wire; the Name is for schema
    /// matching.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int partId
    {
      get { return _partId; }
      set { _partId = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// Each SelectedItem is written as its own nested message under tag 3, in list order. An empty
    /// list writes nothing, so an empty list and a missing field read back the same.
    /// </summary>
    [ProtoMember(3, Name=@"usedItems", DataFormat = DataFormat.Default)]
    public List<SelectedItem> usedItems
    {
      get { return _usedItems; }
    }
  
    /// <summary>
    /// Holds any fields whose tags this class does not declare, so they are written out again on
    /// re-serialization. Extensible.GetExtensionObject creates it lazily only when createIfMissing
    /// is true; otherwise the result can be null.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCEquipLevelUp")]
  public class SCEquipLevelUp : IExtensible
  {
    /// <summary>
    /// null is both the initial value and the DefaultValue, so a null equipment object is not
    /// written. A reply without tag 1 leaves heroEquip null, and code reading it must allow for
    /// that.
    /// </summary>
    private InstHeroEquip _heroEquip;
    [ProtoMember(1, IsRequired = false, Name=@"heroEquip", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public InstHeroEquip heroEquip
    {
      get { return _heroEquip; }
      set { _heroEquip = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// This message has the same two ints as CSEquipLevelUp but swaps their tags: heroId is 1 and
  /// partId is 2. Bytes from one of the two classes therefore decode into the other with the ids
  /// crossed. Example: partId 3 and heroId 7 written by CSEquipLevelUp are read here as heroId 3
  /// and partId 7.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSEquipBatchLevelUp")]
  public class CSEquipBatchLevelUp : IExtensible
  {
    private int _heroId;
    private int _partId;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"partId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int partId
    {
      get { return _partId; }
      set { _partId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single-field layout as SCEquipLevelUp: heroEquip at tag 1, omitted when null.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SCEquipBatchLevelUp")]
  public class SCEquipBatchLevelUp : IExtensible
  {
    private InstHeroEquip _heroEquip;
    [ProtoMember(1, IsRequired = false, Name=@"heroEquip", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public InstHeroEquip heroEquip
    {
      get { return _heroEquip; }
      set { _heroEquip = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Uses the CSEquipLevelUp order, partId at tag 1 and heroId at tag 2, but it has no item list.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSEquipBreak")]
  public class CSEquipBreak : IExtensible
  {
    private int _partId;
    private int _heroId;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = DataFormat.TwosComplement)]
    public int partId
    {
      get { return _partId; }
      set { _partId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCEquipBreak")]
  public class SCEquipBreak : IExtensible
  {
    private InstHeroEquip _heroEquip;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"heroEquip", DataFormat = DataFormat.Default)]
    public InstHeroEquip heroEquip
    {
      get { return _heroEquip; }
      set { _heroEquip = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same two-int layout as CSEquipBreak, so the two messages are told apart only by which type the
  /// bytes are decoded as.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSEquipStarUp")]
  public class CSEquipStarUp : IExtensible
  {
    private int _partId;
    private int _heroId;
    [ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int partId
    {
      get { return _partId; }
      set { _partId = value; }
    }
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCEquipStarUp")]
  public class SCEquipStarUp : IExtensible
  {
    /// <summary>
    /// The backing fields start at false, null and empty lists, matching the defaults. A freshly
    /// built reply with nothing set serializes to zero bytes.
    /// </summary>
    private bool _success;
    private InstHeroEquip _heroEquip;
    private bool _skillChange;
    private bool _skillPosChange;
    /// <summary>
    /// Both lists are readonly and get-only, like usedItems. They are filled by appending, and an
    /// empty list is not written.
    /// </summary>
    private readonly List<InstHeroSkill> _instHeroSkills = new List<InstHeroSkill>();
    private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
    /// <summary>
    /// A false success is not written. A reply that sets success to false and one that never
    /// mentions it decode identically.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = DataFormat.Default)]
    [DefaultValue(false)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"heroEquip", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public InstHeroEquip heroEquip
    {
      get { return _heroEquip; }
      set { _heroEquip = value; }
    }
    [ProtoMember(3, Name=@"instHeroSkills", DataFormat = DataFormat.Default)]
    public List<InstHeroSkill> instHeroSkills
    {
      get { return _instHeroSkills; }
    }
  
    [ProtoMember(4, Name=@"instHeroSkillPos", DataFormat = DataFormat.Default)]
    public List<InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
  
    /// <summary>
    /// Declared after the lists but numbered 5. protobuf-net identifies fields by tag, so moving
    /// this property in the source changes nothing, while renumbering it breaks compatibility.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"skillChange", DataFormat = DataFormat.Default)]
    [DefaultValue(false)]
    public bool skillChange
    {
      get { return _skillChange; }
      set { _skillChange = value; }
    }
    [DefaultValue(false)]
    [ProtoMember(6, IsRequired = false, Name=@"skillPosChange", DataFormat = DataFormat.Default)]
    public bool skillPosChange
    {
      get { return _skillPosChange; }
      set { _skillPosChange = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"CSEquipStarDown")]
  public class CSEquipStarDown : IExtensible
  {
    private int _partId;
    private int _heroId;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = DataFormat.TwosComplement)]
    public int partId
    {
      get { return _partId; }
      set { _partId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCEquipStarDown")]
  public class SCEquipStarDown : IExtensible
  {
    /// <summary>
    /// Same content as SCEquipStarUp without success, so every tag is one lower. heroEquip is 1,
    /// the lists are 2 and 3, and the flags are 4 and 5. Decoding a StarUp payload with this class
    /// would misplace every field.
    /// </summary>
    private InstHeroEquip _heroEquip;
    private bool _skillChange;
    private bool _skillPosChange;
    private readonly List<InstHeroSkill> _instHeroSkills = new List<InstHeroSkill>();
    private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"heroEquip", DataFormat = DataFormat.Default)]
    public InstHeroEquip heroEquip
    {
      get { return _heroEquip; }
      set { _heroEquip = value; }
    }
    [ProtoMember(2, Name=@"instHeroSkills", DataFormat = DataFormat.Default)]
    public List<InstHeroSkill> instHeroSkills
    {
      get { return _instHeroSkills; }
    }
  
    [ProtoMember(3, Name=@"instHeroSkillPos", DataFormat = DataFormat.Default)]
    public List<InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
  
    [DefaultValue(false)]
    [ProtoMember(4, IsRequired = false, Name=@"skillChange", DataFormat = DataFormat.Default)]
    public bool skillChange
    {
      get { return _skillChange; }
      set { _skillChange = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"skillPosChange", DataFormat = DataFormat.Default)]
    [DefaultValue(false)]
    public bool skillPosChange
    {
      get { return _skillPosChange; }
      set { _skillPosChange = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only heroId at tag 1. If heroId is 0, the message body is empty.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSUpgradeHeroQuality")]
  public class CSUpgradeHeroQuality : IExtensible
  {
    private int _heroId;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCUpgradeHeroQuality")]
  public class SCUpgradeHeroQuality : IExtensible
  {
    /// <summary>
    /// Unlike the equipment replies, the single field here is an InstPlayerHero. Like them, it is
    /// left out when null.
    /// </summary>
    private InstPlayerHero _instPlayerHero;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name=@"instPlayerHero", DataFormat = DataFormat.Default)]
    public InstPlayerHero instPlayerHero
    {
      get { return _instPlayerHero; }
      set { _instPlayerHero = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"CSUpgradeHeroStar")]
  public class CSUpgradeHeroStar : IExtensible
  {
    private int _heroId;
    /// <summary>
    /// useWildcard is an int, not a bool, encoded as a varint at tag 2. Only 0 is omitted, so any
    /// other value, including negatives, is sent as is.
    /// </summary>
    private int _useWildcard;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"useWildcard", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int useWildcard
    {
      get { return _useWildcard; }
      set { _useWildcard = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCUpgradeHeroStar")]
  public class SCUpgradeHeroStar : IExtensible
  {
    /// <summary>
    /// The layout matches SCEquipStarDown tag for tag, except that tag 1 is an InstPlayerHero
    /// instead of an InstHeroEquip.
    /// </summary>
    private InstPlayerHero _instPlayerHero;
    private bool _skillChange;
    private bool _skillPosChange;
    private readonly List<InstHeroSkill> _instHeroSkills = new List<InstHeroSkill>();
    private readonly List<InstHeroSkillPos> _instHeroSkillPos = new List<InstHeroSkillPos>();
    [ProtoMember(1, IsRequired = false, Name=@"instPlayerHero", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public InstPlayerHero instPlayerHero
    {
      get { return _instPlayerHero; }
      set { _instPlayerHero = value; }
    }
    [ProtoMember(2, Name=@"instHeroSkills", DataFormat = DataFormat.Default)]
    public List<InstHeroSkill> instHeroSkills
    {
      get { return _instHeroSkills; }
    }
  
    [ProtoMember(3, Name=@"instHeroSkillPos", DataFormat = DataFormat.Default)]
    public List<InstHeroSkillPos> instHeroSkillPos
    {
      get { return _instHeroSkillPos; }
    }
  
    [ProtoMember(4, IsRequired = false, Name=@"skillChange", DataFormat = DataFormat.Default)]
    [DefaultValue(false)]
    public bool skillChange
    {
      get { return _skillChange; }
      set { _skillChange = value; }
    }
    [DefaultValue(false)]
    [ProtoMember(5, IsRequired = false, Name=@"skillPosChange", DataFormat = DataFormat.Default)]
    public bool skillPosChange
    {
      get { return _skillPosChange; }
      set { _skillPosChange = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"CSSummonHero")]
  public class CSSummonHero : IExtensible
  {
    private int _heroId;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [Serializable, ProtoContract(Name=@"SCSummonHero")]
  public class SCSummonHero : IExtensible
  {
    /// <summary>
    /// heroInfo is a single SingleObject message at tag 1 and is not written when null.
    /// </summary>
    private SingleObject _heroInfo;
    [ProtoMember(1, IsRequired = false, Name=@"heroInfo", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public SingleObject heroInfo
    {
      get { return _heroInfo; }
      set { _heroInfo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  
  [Serializable, ProtoContract(Name=@"CSUseExpGoodsToHeros")]
  public class CSUseExpGoodsToHeros : IExtensible
  {
    private int _goodsId;
    /// <summary>
    /// Repeats the SelectedItem element type used by CSEquipLevelUp.usedItems. Entries go out in
    /// list order under tag 2, and an empty list sends only goodsId.
    /// </summary>
    private readonly List<SelectedItem> _eachHeroUsedNum = new List<SelectedItem>();
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name=@"goodsId", DataFormat = DataFormat.TwosComplement)]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    [ProtoMember(2, Name=@"eachHeroUsedNum", DataFormat = DataFormat.Default)]
    public List<SelectedItem> eachHeroUsedNum
    {
      get { return _eachHeroUsedNum; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
