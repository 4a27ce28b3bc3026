/*
 * Carries one TalismanAttrValue sub-message together with a level and a score, as a three-field
 * protobuf-net message. TalismanInfo embeds it at tag 37. Every member is plain storage, and the
 * extension hook keeps fields this contract does not declare.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NextAdvanceAttr")]
  public class NextAdvanceAttr : global::ProtoBuf.IExtensible
  {
    
    private global::CysaVel.PB.TalismanAttrValue _nextAdvanceAttr;
    private int _level;
    private int _score;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Defaults to null, so an absent sub-message reads back as null rather than as an empty
    /// TalismanAttrValue.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextAdvanceAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::CysaVel.PB.TalismanAttrValue nextAdvanceAttr
    {
      get { return _nextAdvanceAttr; }
      set { _nextAdvanceAttr = value; }
    }
  
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
  
    /// <summary>
    /// Both ints default to 0 and are varint-encoded, so a level or score of 0 is not written and
    /// reads back as 0.
    /// </summary>
    [global::System.ComponentModel.DefaultValue((int)0), global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// Supplies protobuf-net with the lazily created store for unknown tags so they are written
    /// back out unchanged.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
