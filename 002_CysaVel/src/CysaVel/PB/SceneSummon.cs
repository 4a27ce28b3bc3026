/*
 * Declares three protobuf-net contracts. SceneSummon groups a nested position, two long ids, a
 * heroSummonId, a country value and the spareHP, spareMp and spareAnger floats. SummonAppear wraps
 * one SceneSummon together with a time value, and SkillInterrupt pairs a guid and a skillId with a
 * time. Whole numbers use varint (TwosComplement) encoding and floats use FixedSize, which takes
 * four bytes each. A property equal to its DefaultValue is left off the wire, so a zero or null
 * field reads back the same as a missing one.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SceneSummon")]
  public class SceneSummon : global::ProtoBuf.IExtensible
  {
    public SceneSummon() {}
    
    /// <summary>
    /// A nested ScenePosition sub-message, null by default and not written while null. A receiver
    /// can therefore get pos back as null and must check for it.
    /// </summary>
    private CysaVel.PB.ScenePosition _pos = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.ScenePosition pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// TwosComplement writes a long as a plain varint. For example, 300 takes two bytes, while any
    /// negative value takes ten bytes because its sign bits fill the full 64-bit width.
    /// </summary>
    private long _guid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// 0 is the default, so a summon with heroSummonId 0 sends no tag 3 at all.
    /// </summary>
    private int _heroSummonId = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroSummonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int heroSummonId
    {
      get { return _heroSummonId; }
      set { _heroSummonId = value; }
    }
    /// <summary>
    /// FixedSize writes the float as four bytes whatever its size. 0f equals the default and is
    /// skipped entirely.
    /// </summary>
    private float _spareHP = default(float);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spareHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float spareHP
    {
      get { return _spareHP; }
      set { _spareHP = value; }
    }
    private float _spareMp = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spareMp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float spareMp
    {
      get { return _spareMp; }
      set { _spareMp = value; }
    }
    private float _spareAnger = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"spareAnger", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValueAttribute(default(float))]
    public float spareAnger
    {
      get { return _spareAnger; }
      set { _spareAnger = value; }
    }
    /// <summary>
    /// country follows the same varint rule; 0 is omitted, and negative values cost ten bytes.
    /// </summary>
    private int _country = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int country
    {
      get { return _country; }
      set { _country = value; }
    }
    /// <summary>
    /// belongGuid is a separate tag-8 field with the same encoding as guid at tag 2. Either one may
    /// be 0 and so be absent from the wire.
    /// </summary>
    private long _belongGuid = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"belongGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long belongGuid
    {
      get { return _belongGuid; }
      set { _belongGuid = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a SceneSummon under tag 1 as a length-prefixed nested message, followed by a long time
  /// at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SummonAppear")]
  public class SummonAppear : global::ProtoBuf.IExtensible
  {
    public SummonAppear() {}
    
    /// <summary>
    /// Null by default. While it is null, tag 1 is not written, and a reader gets back null rather
    /// than an empty SceneSummon.
    /// </summary>
    private CysaVel.PB.SceneSummon _summonData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"summonData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public CysaVel.PB.SceneSummon summonData
    {
      get { return _summonData; }
      set { _summonData = value; }
    }
    /// <summary>
    /// Uses the same varint encoding as the guid fields; a time of 0 counts as the default and is
    /// not sent.
    /// </summary>
    private long _time = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Numbers guid, skillId and time as tags 1 to 3, so its wire layout does not line up with
  /// SceneSummon, where guid is tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInterrupt")]
  public class SkillInterrupt : global::ProtoBuf.IExtensible
  {
    public SkillInterrupt() {}
    
    private long _guid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private int _skillId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private long _time = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
