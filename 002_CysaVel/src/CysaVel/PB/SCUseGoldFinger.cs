/*
 * Returns three ints, dayBuyCount, critAdd and critOdds, under tags 1 to 3 of a protobuf-net
 * message; each one is omitted on write when it is zero.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseGoldFinger")]
  public class SCUseGoldFinger : global::ProtoBuf.IExtensible
  {
    public SCUseGoldFinger() {}
    
    private int _dayBuyCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dayBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayBuyCount
    {
      get { return _dayBuyCount; }
      set { _dayBuyCount = value; }
    }
    /// <summary>
    /// Holds one value per reply here, whereas SCUseGoldFingerTenTime holds critAdd and critOdds as
    /// repeated lists under the same tags, 2 and 3.
    /// </summary>
    private int _critAdd = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"critAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int critAdd
    {
      get { return _critAdd; }
      set { _critAdd = value; }
    }
    /// <summary>
    /// A plain int whose scale is not fixed in this class; with critOdds 50 the field is written as
    /// 0x18 0x32.
    /// </summary>
    private int _critOdds = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"critOdds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int critOdds
    {
      get { return _critOdds; }
      set { _critOdds = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
