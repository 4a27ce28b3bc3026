/*
 * Returns an int dayBuyCount and two repeated int lists, critAdd and critOdds, in a protobuf-net
 * message.
 */
namespace CysaVel.PB
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCUseGoldFingerTenTime")]
  public class SCUseGoldFingerTenTime : global::ProtoBuf.IExtensible
  {
    public SCUseGoldFingerTenTime() {}
    
    private int _dayBuyCount = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dayBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dayBuyCount
    {
      get { return _dayBuyCount; }
      set { _dayBuyCount = value; }
    }
  
    /// <summary>
    /// Written unpacked by default, with one key per element: a list of 2 and 5 becomes 0x10 0x02
    /// 0x10 0x05, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _critAdd = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"critAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> critAdd
    {
      get { return _critAdd; }
    }
  
    /// <summary>
    /// Nothing here ties this list's length or order to critAdd, so readers that pair the two by
    /// index must check both counts first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _critOdds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"critOdds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> critOdds
    {
      get { return _critOdds; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
