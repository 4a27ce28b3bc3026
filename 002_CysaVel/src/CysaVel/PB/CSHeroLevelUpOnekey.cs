/*
 * Sends one int, heroId, as tag 1 of a protobuf-net message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSHeroLevelUpOnekey")]
  public class CSHeroLevelUpOnekey : global::ProtoBuf.IExtensible
  {
    public CSHeroLevelUpOnekey() {}
    
    /// <summary>
    /// With heroId 5 the message is the two bytes 0x08 0x05: the key (1&lt;&lt;3 | varint wire type
    /// 0) followed by the value. With heroId 0 the message is empty.
    /// </summary>
    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
