/*
 * Protobuf-net message contracts for hero help-fight data. InstHeroHelpFightInfo holds two hero
 * ids and a repeated list of InstHeroHelpFightLevelInfo entries, each a level and star pair.
 * HelpFightXiaHunPuInfo pairs a repeated list of hero ids with a total star count. The serializer
 * maps each property to a wire field through its ProtoMember tag and skips any scalar equal to its
 * DefaultValue, so a zero is indistinguishable from an absent field on the other side. Each class
 * keeps unknown fields in its own extension object, so they survive a read and re-write.
 */
namespace CysaVel.PB
{
  [global::ProtoBuf.ProtoContract(Name=@"InstHeroHelpFightInfo")]
  [global::System.Serializable]
  public class InstHeroHelpFightInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is written as a varint. A value of 0 matches DefaultValue and is omitted, and a reader
    /// that finds no tag 1 keeps the initializer's 0. Under TwosComplement a negative id takes ten
    /// bytes on the wire.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }

    /// <summary>
    /// Tag 2 is independent of heroId, and nothing here checks that the two ids differ or refer to
    /// the same hero.
    /// </summary>
    private int _beEquipedHeroId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beEquipedHeroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beEquipedHeroId
    {
      get { return _beEquipedHeroId; }
      set { _beEquipedHeroId = value; }
    }

    /// <summary>
    /// The list is get-only and created once. Deserialization adds items to this existing instance,
    /// so merging a payload into an object that already holds levels appends to them rather than
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CysaVel.PB.InstHeroHelpFightLevelInfo> _heroLevel = new global::System.Collections.Generic.List<CysaVel.PB.InstHeroHelpFightLevelInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"heroLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CysaVel.PB.InstHeroHelpFightLevelInfo> heroLevel
    {
      get { return _heroLevel; }
    }
    /// <summary>
    /// Stores fields whose tags this contract does not know. GetExtensionObject creates it only
    /// when called with createIfMissing true, so it stays null for messages with no extra fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::ProtoBuf.ProtoContract(Name=@"InstHeroHelpFightLevelInfo")]
  [global::System.Serializable]
  public class InstHeroHelpFightLevelInfo : global::ProtoBuf.IExtensible
  {
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _star = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"HelpFightXiaHunPuInfo")]
  [global::System.Serializable]
  public class HelpFightXiaHunPuInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated int without IsPacked, so each id is written as its own tag-1 varint in list order.
    /// An empty list writes nothing at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroIds
    {
      get { return _heroIds; }
    }

    /// <summary>
    /// A totalStar of 0 is not written and reads back as 0. The code does not compute it from
    /// heroIds; it is stored exactly as set.
    /// </summary>
    private int _totalStar = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalStar
    {
      get { return _totalStar; }
      set { _totalStar = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
